using System;
using System.Collections;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Vergleicht ListViewItems nach einer Spalte. order: 0 aufsteigend, 1 absteigend;
	/// mode: 0 als Zahl (Text, wenn eine Seite keine Zahl ist), sonst als Text.
	/// </summary>
	public class UniversalListViewItemComparer : IComparer
	{
		int order;
		int column;
		int mode;

		public UniversalListViewItemComparer(int order, int column, int mode)
		{
			this.order = order;
			this.column = column;
			this.mode = mode;
		}

		public int Compare(object x, object y)
		{
			string a = ((ListViewItem)x).SubItems[column].Text;
			string b = ((ListViewItem)y).SubItems[column].Text;
			double da, db;
			int ergebnis;
			if (mode == 0 && double.TryParse(a, out da) && double.TryParse(b, out db))
				ergebnis = da.CompareTo(db);
			else
				ergebnis = String.Compare(a, b);
			return (order == 0) ? ergebnis : -ergebnis;
		}
	}
}
