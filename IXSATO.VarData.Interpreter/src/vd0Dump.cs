using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Zeigt Bytes einer VarData-Datei im Hex-Format, 16 Bytes je Zeile mit Offset und Text;
	/// auf Wunsch mit einem Kopftext darüber (Auszug bei einem Formatfehler).
	/// </summary>
	public class vd0Dump : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxHeader;
		private VDITextBox textBoxHex;
		private System.Windows.Forms.Button buttonOK;

		public vd0Dump(ArrayList bytes, string title)
			: this(bytes, 0, title, null)
		{
		}

		public vd0Dump(ArrayList bytes, int offset, string title, string header)
		{
			InitializeComponent();
			this.Text = title;
			// Only null hides the header box; an empty string shows it empty.
			if (header == null)
				this.textBoxHeader.Visible = false;
			else
				this.textBoxHeader.Text = header.Replace("\r\n", "\n").Replace("\n", "\r\n");
			this.textBoxHex = new VDITextBox(new ArrayList(new string[] { HexText(bytes, offset) }));
			this.textBoxHex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(this.textBoxHex);
			// Brought to front so that it docks last and fills the space left by the header and
			// the button.
			this.textBoxHex.BringToFront();
		}

		/// <summary>
		/// Eine Zeile je 16 Bytes: Offset, Hexwerte, druckbare Zeichen.
		/// </summary>
		public static string HexText(ArrayList bytes, int offset)
		{
			StringBuilder sb = new StringBuilder();
			// An empty list gives an empty string.
			for (int zeile = 0; zeile < bytes.Count; zeile += 16)
			{
				StringBuilder ascii = new StringBuilder();
				// The offset shifts only the shown addresses: with offset 0x100, the second line
				// starts with 00000110.
				sb.Append((offset + zeile).ToString("X8")).Append("  ");
				for (int i = zeile; i < zeile + 16; i++)
				{
					if (i < bytes.Count)
					{
						// Any numeric element type is accepted, and only its low byte is shown.
						int b = Convert.ToInt32(bytes[i]) & 0xFF;
						sb.Append(b.ToString("X2")).Append(' ');
						ascii.Append((b >= 32 && b < 127) ? (char)b : '.');
					}
					else
						sb.Append("   ");
				}
				sb.Append(' ').Append(ascii).Append("\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// OK is both AcceptButton and CancelButton, so Enter and Escape both close the dump.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxHeader = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxHeader
			// 
			this.textBoxHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxHeader.Multiline = true;
			this.textBoxHeader.ReadOnly = true;
			this.textBoxHeader.Height = 110;
			this.textBoxHeader.Name = "textBoxHeader";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Text = "OK";
			// 
			// vd0Dump
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(620, 440);
			this.Controls.Add(this.textBoxHeader);
			this.Controls.Add(this.buttonOK);
			this.Name = "vd0Dump";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
