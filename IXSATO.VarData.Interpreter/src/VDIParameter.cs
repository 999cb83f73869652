using System;
using System.Collections;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Parameterliste: je Eintrag eines Parameterblocks (Granularität Bytes, höherwertiges Byte
	/// zuerst) Nummer, Bezeichnung, Index und Wert aus der Gerätebeschreibung (Texte, Enums,
	/// Skalierung). Bei b100-Geräten ist die Adresse Index * 100 + Subindex.
	/// </summary>
	public class VDIParameter : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listViewParam;
		private IxsatoMoviDriveXmlFile xmlFile;
		private Language language;

		/// <summary>
		/// Entries are numbered from 1 across all blocks in order. Each element of blocks must be a
		/// VDRawData.
		/// </summary>
		public VDIParameter(ArrayList blocks, IxsatoMoviDriveXmlFile xmlFile, Language lang, bool b100Device)
		{
			this.xmlFile = xmlFile;
			this.language = lang;

			this.listViewParam = new System.Windows.Forms.ListView();
			this.listViewParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewParam.View = System.Windows.Forms.View.Details;
			this.listViewParam.FullRowSelect = true;
			this.listViewParam.GridLines = true;
			this.listViewParam.Columns.Add("#", 40, HorizontalAlignment.Left);
			this.listViewParam.Columns.Add("Bezeichnung", 220, HorizontalAlignment.Left);
			this.listViewParam.Columns.Add("Index", 60, HorizontalAlignment.Left);
			this.listViewParam.Columns.Add("Wert", 140, HorizontalAlignment.Left);
			this.Controls.Add(this.listViewParam);
			this.Name = "VDIParameter";

			int nummer = 1;
			this.listViewParam.BeginUpdate();
			foreach (VDRawData block in blocks)
			{
				// A granularity of 0 skips the block. Bytes left over after the last full entry
				// are ignored, so 10 bytes at granularity 4 give 2 entries.
				for (int j = 0; block.Granularity > 0 && j < block.Data.Count / block.Granularity; j++)
				{
					int wert = 0;
					// Values are read big-endian: bytes 01 02 give 0x0102 = 258. Only the first 4
					// bytes of an entry count, and a 4-byte value with the top bit set becomes
					// negative.
					for (int b = 0; b < block.Granularity && b < 4; b++)
						wert = (wert << 8) | ((int)block.Data[j * block.Granularity + b] & 0xFF);
					// The address grows by one per entry, not per byte.
					int adresse = block.StartAddress + j;
					// On b100 devices, address 8305 becomes index 83 and subindex 5, shown as
					// "83.5".
					int index = b100Device ? adresse / 100 : adresse;
					int subIndex = b100Device ? adresse % 100 : 0;

					ListViewItem item = new ListViewItem(nummer.ToString());
					IxsatoMoviDriveParam param = xmlFile.GetParamByIndex(index, subIndex);
					item.SubItems.Add(Bezeichnung(param));
					item.SubItems.Add(b100Device ? index + "." + subIndex : index.ToString());
					item.SubItems.Add(WertText(param, wert));
					this.listViewParam.Items.Add(item);
					nummer++;
				}
			}
			this.listViewParam.EndUpdate();
		}

		private string Bezeichnung(IxsatoMoviDriveParam param)
		{
			// Any language other than Deutsch or Francais falls back to English.
			switch (language)
			{
				case Language.Deutsch:
					return param.Deut;
				case Language.Francais:
					return param.Franz;
				default:
					return param.Engl;
			}
		}

		/// <summary>
		/// Enum-Text, wenn der Parameter eine Aufzählung hat, sonst der skalierte Wert.
		/// </summary>
		private string WertText(IxsatoMoviDriveParam param, int wert)
		{
			// "<>" marks a parameter that has no enumeration.
			if (param.T_Enum != "<>")
				return xmlFile.GetEnumText(language, param.T_Enum, wert);
			// A scaling of 0 shows the raw value. With scaling 2 and offset 5, a raw 250 shows as
			// 505.
			if (param.ShellScaling != 0)
				return (wert * param.ShellScaling + param.Offset).ToString();
			return wert.ToString();
		}
	}
}
