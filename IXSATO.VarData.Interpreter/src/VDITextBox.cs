using System;
using System.Collections;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Zeigt Textzeilen schreibgeschützt in fester Schriftbreite.
	/// </summary>
	public class VDITextBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBox;

		public VDITextBox(ArrayList lines)
		{
			this.textBox = new System.Windows.Forms.TextBox();
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			// A fixed-width font keeps the hex dump columns aligned.
			this.textBox.Font = new System.Drawing.Font("Courier New", 9F);
			this.textBox.Multiline = true;
			this.textBox.ReadOnly = true;
			this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox.WordWrap = false;
			this.Controls.Add(this.textBox);
			this.Name = "VDITextBox";

			string[] zeilen = new string[lines.Count];
			for (int i = 0; i < lines.Count; i++)
				zeilen[i] = lines[i].ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
			this.textBox.Text = String.Join("\r\n", zeilen);
		}
	}
}
