using System;
using System.Collections;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Zeigt einen Datenblock im Hex-Format; mit bHeader stehen Typ, Granularität,
	/// Startadresse und Länge des Blocks darüber.
	/// </summary>
	public class VDIRawData : System.Windows.Forms.UserControl
	{
		private VDITextBox textBoxHex;
		private System.Windows.Forms.Label labelHeader;

		public VDIRawData(VDRawData rawData, bool bHeader, Language lang)
		{
			// Dump offsets start at 0, not at StartAddress, so they count bytes within the block.
			this.textBoxHex = new VDITextBox(new ArrayList(new string[] { vd0Dump.HexText(rawData.Data, 0) }));
			this.textBoxHex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(this.textBoxHex);

			this.labelHeader = new System.Windows.Forms.Label();
			this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelHeader.Height = 20;
			// The header label always exists; bHeader only hides it.
			this.labelHeader.Visible = bHeader;
			this.labelHeader.Text = "Datentyp: " + rawData.DataTyp + "   Granularität: " + rawData.Granularity
				+ "   Startadresse: " + rawData.StartAddress + "   Länge: " + rawData.DataLenght;
			// Added after the Fill box so that it docks first and the hex box gets only the
			// remaining space.
			this.Controls.Add(this.labelHeader);
			this.Name = "VDIRawData";
		}
	}
}
