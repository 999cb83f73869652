/*
 * Shows a motor type-plate record on two tabs. ShowTypSign, called once from the constructor,
 * reads rawData.Data as boxed int bytes: the first 120 bytes are a fixed binary block shown on the
 * Motorführung tab as hexadecimal fields, and every byte after that is text split at '|' into the
 * values of the Anzeigedaten tab. Rows on both tabs are filled by position, so captions and byte
 * offsets must stay in step. The method needs at least 120 entries.
 */
namespace IXSATO.VarData.Interpreter
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using IXSATO.VarData;

	/// <summary>
	/// Anzeige TypS
	/// </summary>
	public class VDITypSign : System.Windows.Forms.UserControl
	{
		private VDRawData rawData;
		private Language language;
		private System.Windows.Forms.TabControl tabControlTypSign;
		private System.Windows.Forms.TabPage tabPageMotorfuehrung;
		private System.Windows.Forms.ListView listViewMotorfuehrung;
		private System.Windows.Forms.TabPage tabPageAnzeigeDaten;
		private System.Windows.Forms.ListView listViewAnzeigeDaten;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Anzeige TypS
		/// </summary>
		/// 
		public VDITypSign(VDRawData vdRawData, Language lang)
		{
			InitializeComponent();

			// Übergabe der Parameter
			rawData = vdRawData;
			language = lang;
			
			// Allgemeine Informationen
			ShowTypSign();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region WinFormsKlassencode TypS-Anzeige
		
		private void InitializeComponent()
		{
			this.tabControlTypSign = new System.Windows.Forms.TabControl();
			this.tabPageMotorfuehrung = new System.Windows.Forms.TabPage();
			this.listViewMotorfuehrung = new System.Windows.Forms.ListView();
			this.tabPageAnzeigeDaten = new System.Windows.Forms.TabPage();
			this.listViewAnzeigeDaten = new System.Windows.Forms.ListView();
			this.tabControlTypSign.SuspendLayout();
			this.tabPageMotorfuehrung.SuspendLayout();
			this.tabPageAnzeigeDaten.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlTypSign
			// 
			this.tabControlTypSign.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlTypSign.Controls.Add(this.tabPageMotorfuehrung);
			this.tabControlTypSign.Controls.Add(this.tabPageAnzeigeDaten);
			this.tabControlTypSign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlTypSign.Location = new System.Drawing.Point(0, 4);
			this.tabControlTypSign.Name = "tabControlTypSign";
			this.tabControlTypSign.SelectedIndex = 0;
			this.tabControlTypSign.Size = new System.Drawing.Size(416, 404);
			this.tabControlTypSign.TabIndex = 9;
			this.tabControlTypSign.TabStop = false;
			// 
			// tabPageMotorfuehrung
			// 
			this.tabPageMotorfuehrung.Controls.Add(this.listViewMotorfuehrung);
			this.tabPageMotorfuehrung.Location = new System.Drawing.Point(4, 25);
			this.tabPageMotorfuehrung.Name = "tabPageMotorfuehrung";
			this.tabPageMotorfuehrung.Size = new System.Drawing.Size(408, 375);
			this.tabPageMotorfuehrung.TabIndex = 0;
			this.tabPageMotorfuehrung.Text = "Motorführung";
			// 
			// listViewMotorfuehrung
			// 
			this.listViewMotorfuehrung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewMotorfuehrung.FullRowSelect = true;
			this.listViewMotorfuehrung.GridLines = true;
			this.listViewMotorfuehrung.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewMotorfuehrung.Location = new System.Drawing.Point(0, 0);
			this.listViewMotorfuehrung.Name = "listViewMotorfuehrung";
			this.listViewMotorfuehrung.Size = new System.Drawing.Size(408, 375);
			this.listViewMotorfuehrung.TabIndex = 6;
			this.listViewMotorfuehrung.TabStop = false;
			this.listViewMotorfuehrung.View = System.Windows.Forms.View.Details;
			// 
			// tabPageAnzeigeDaten
			// 
			this.tabPageAnzeigeDaten.Controls.Add(this.listViewAnzeigeDaten);
			this.tabPageAnzeigeDaten.Location = new System.Drawing.Point(4, 25);
			this.tabPageAnzeigeDaten.Name = "tabPageAnzeigeDaten";
			this.tabPageAnzeigeDaten.Size = new System.Drawing.Size(648, 655);
			this.tabPageAnzeigeDaten.TabIndex = 1;
			this.tabPageAnzeigeDaten.Text = "Anzeigedaten";
			this.tabPageAnzeigeDaten.Visible = false;
			// 
			// listViewAnzeigeDaten
			// 
			this.listViewAnzeigeDaten.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewAnzeigeDaten.FullRowSelect = true;
			this.listViewAnzeigeDaten.GridLines = true;
			this.listViewAnzeigeDaten.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewAnzeigeDaten.Location = new System.Drawing.Point(0, 0);
			this.listViewAnzeigeDaten.Name = "listViewAnzeigeDaten";
			this.listViewAnzeigeDaten.Size = new System.Drawing.Size(648, 655);
			this.listViewAnzeigeDaten.TabIndex = 4;
			this.listViewAnzeigeDaten.TabStop = false;
			this.listViewAnzeigeDaten.View = System.Windows.Forms.View.Details;
			// 
			// VDITypSign
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControlTypSign});
			this.DockPadding.Top = 4;
			this.Name = "VDITypSign";
			this.Size = new System.Drawing.Size(416, 408);
			this.tabControlTypSign.ResumeLayout(false);
			this.tabPageMotorfuehrung.ResumeLayout(false);
			this.tabPageAnzeigeDaten.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Returns true in every path and the constructor ignores the result; a cast or index
		/// exception from short or non-int data is not caught here.
		/// </summary>
		private bool  ShowTypSign()
		{
			// Anzeige der Typs/MTS-Daten
			ArrayList rawData;
			int icNext = 0;
			string strHexAscii, strString = "";
			bool blValidData = false;
			string[] colCaptions = 
			{
				"Felder",
				"Wert"
			};

			int[] colWidth = 
			{
				180,
				294
			};

			int colCount;

			rawData = this.rawData.Data;

			// Motorfuehrunsdaten

			listViewMotorfuehrung.Clear();

			// Both list views get the same two columns; Clear beforehand removes earlier columns
			// as well as items.
			for (colCount = 0; colCount < colCaptions.GetLength(0); colCount ++)
				listViewMotorfuehrung.Columns.Add(colCaptions[colCount].ToString(),
				colWidth[colCount], HorizontalAlignment.Left);

			// Datenzeilen
			// Datentyp
			listViewMotorfuehrung.Items.Add("Datentyp [hex]");
			// Multi-byte fields are printed most significant byte first from little-endian
			// storage: 0x34 at byte 0 and 0x12 at byte 1 show as 1234. X2 pads each byte to two
			// digits, so every byte takes exactly two digits for values up to 0xFF.
			listViewMotorfuehrung.Items[0].SubItems.Add(((int)rawData[1]).ToString("X2") +
				((int)rawData[0]).ToString("X2"));

			// Datenlaenge
			listViewMotorfuehrung.Items.Add("Datenlänge [hex]");
			listViewMotorfuehrung.Items[1].SubItems.Add(((int)rawData[3]).ToString("X2") +
				((int)rawData[2]).ToString("X2"));

			// Motortyp
			listViewMotorfuehrung.Items.Add("Motortyp [hex]");
			// Four-byte fields follow the same pattern, bytes 7 down to 4 here; later rows
			// continue in steps of four up to byte 47.
			listViewMotorfuehrung.Items[2].SubItems.Add(((int)rawData[7]).ToString("X2") +
				((int)rawData[6]).ToString("X2") +
				((int)rawData[5]).ToString("X2") +
				((int)rawData[4]).ToString("X2"));

			// Nennspannung
			listViewMotorfuehrung.Items.Add("Nennspannung [hex]");
			listViewMotorfuehrung.Items[3].SubItems.Add(((int)rawData[11]).ToString("X2") +
				((int)rawData[10]).ToString("X2") +
				((int)rawData[9]).ToString("X2") +
				((int)rawData[8]).ToString("X2"));

			// Motor-Wickelberechnung
			listViewMotorfuehrung.Items.Add("Motor-Wickelberechnung [hex]");
			listViewMotorfuehrung.Items[4].SubItems.Add(((int)rawData[15]).ToString("X2") +
				((int)rawData[14]).ToString("X2") +
				((int)rawData[13]).ToString("X2") +
				((int)rawData[12]).ToString("X2"));

			// Nennfrequenz
			listViewMotorfuehrung.Items.Add("Nennfrequenz [hex]");
			listViewMotorfuehrung.Items[5].SubItems.Add(((int)rawData[19]).ToString("X2") +
				((int)rawData[18]).ToString("X2") +
				((int)rawData[17]).ToString("X2") +
				((int)rawData[16]).ToString("X2"));

			// Bremse
			listViewMotorfuehrung.Items.Add("Bremse vorhanden? [1/0]");
			listViewMotorfuehrung.Items[6].SubItems.Add(((int)rawData[23]).ToString("X2") +
				((int)rawData[22]).ToString("X2") +
				((int)rawData[21]).ToString("X2") +
				((int)rawData[20]).ToString("X2"));

			// schwerere Luefter
			listViewMotorfuehrung.Items.Add("Schwerere Lüfter vorhanden? [1/0]");
			listViewMotorfuehrung.Items[7].SubItems.Add(((int)rawData[27]).ToString("X2") +
				((int)rawData[26]).ToString("X2") +
				((int)rawData[25]).ToString("X2") +
				((int)rawData[24]).ToString("X2"));

			// Gebertyp
			listViewMotorfuehrung.Items.Add("Gebertyp [hex]");
			listViewMotorfuehrung.Items[8].SubItems.Add(((int)rawData[31]).ToString("X2") +
				((int)rawData[30]).ToString("X2") +
				((int)rawData[29]).ToString("X2") +
				((int)rawData[28]).ToString("X2"));

			// Geberstrichzahl
			listViewMotorfuehrung.Items.Add("Geberstrichzahl [hex]");
			listViewMotorfuehrung.Items[9].SubItems.Add(((int)rawData[35]).ToString("X2") +
				((int)rawData[34]).ToString("X2") +
				((int)rawData[33]).ToString("X2") +
				((int)rawData[32]).ToString("X2"));

			// Resolver
			listViewMotorfuehrung.Items.Add("Resolver vorhanden? [1/0]");
			listViewMotorfuehrung.Items[10].SubItems.Add(((int)rawData[39]).ToString("X2") +
				((int)rawData[38]).ToString("X2") +
				((int)rawData[37]).ToString("X2") +
				((int)rawData[36]).ToString("X2"));

			// Nenndrehzahl
			listViewMotorfuehrung.Items.Add("Nenndrehzahl [hex]");
			listViewMotorfuehrung.Items[11].SubItems.Add(((int)rawData[43]).ToString("X2") +
				((int)rawData[42]).ToString("X2") +
				((int)rawData[41]).ToString("X2") +
				((int)rawData[40]).ToString("X2"));

			// Herkunft der Datei
			listViewMotorfuehrung.Items.Add("Herkunft der Datei [hex]");
			listViewMotorfuehrung.Items[12].SubItems.Add(((int)rawData[47]).ToString("X2") +
				((int)rawData[46]).ToString("X2") +
				((int)rawData[45]).ToString("X2") +
				((int)rawData[44]).ToString("X2"));

			// frei
			listViewMotorfuehrung.Items.Add("Frei für Erweiterungen [hex]");

			// Bytes 48 to 115, 68 in all, are listed as space-separated hex; the row shows a dash
			// instead when every one of them is zero.
			for (icNext = 48; icNext < 116; icNext++)
			{
				// strString starts empty, so the resulting text begins with a space.
				strString = strString + " " + ((int)rawData[icNext]).ToString("X2");

				if ((int)rawData[icNext] != 0)
					blValidData = true;
			}

			if (blValidData == true)
				listViewMotorfuehrung.Items[13].SubItems.Add(strString);
			else
				listViewMotorfuehrung.Items[13].SubItems.Add("-");

			// Pruefsumme
			listViewMotorfuehrung.Items.Add("Prüfsumme [hex]");
			// Checksum from bytes 116–119, displayed only; nothing here compares it with the data.
			listViewMotorfuehrung.Items[14].SubItems.Add(((int)rawData[119]).ToString("X2") +
				((int)rawData[118]).ToString("X2") +
				((int)rawData[117]).ToString("X2") +
				((int)rawData[116]).ToString("X2"));

			// Anzeigedaten

			listViewAnzeigeDaten.Clear();

			for (colCount = 0; colCount < colCaptions.GetLength(0); colCount ++)
				listViewAnzeigeDaten.Columns.Add(colCaptions[colCount].ToString(),
				colWidth[colCount], HorizontalAlignment.Left);

			// unveraendert
			listViewAnzeigeDaten.Items.Add("File-Versionsnummer");
			
			listViewAnzeigeDaten.Items.Add("Datenquelle");

			listViewAnzeigeDaten.Items.Add("Fabrikationsnummer");
			listViewAnzeigeDaten.Items.Add("Reperaturnummer");
			listViewAnzeigeDaten.Items.Add("Sondertext");
			listViewAnzeigeDaten.Items.Add("Katalogbezeichnung");
			listViewAnzeigeDaten.Items.Add("reserviert");

			listViewAnzeigeDaten.Items.Add("Nennstrom 1 Spg. [A]");
			listViewAnzeigeDaten.Items.Add("Nennstrom 2 Spg. [A]");
			listViewAnzeigeDaten.Items.Add("Max. zulässiger Strom [A]");
			listViewAnzeigeDaten.Items.Add("Motornennspannung [V]");
			listViewAnzeigeDaten.Items.Add("Motornennfrequenz [Hz]");
			listViewAnzeigeDaten.Items.Add("Cos Phi");
			listViewAnzeigeDaten.Items.Add("Nenndrehzahl [1/min]");
			listViewAnzeigeDaten.Items.Add("Nennmoment [Nm]");
			listViewAnzeigeDaten.Items.Add("Nennleistung [kW]");
			listViewAnzeigeDaten.Items.Add("Max. Moment [Nm]");
			listViewAnzeigeDaten.Items.Add("Schaltungsart");
			listViewAnzeigeDaten.Items.Add("Wärmeklasse");
			listViewAnzeigeDaten.Items.Add("Bremsspannung [V]");
			listViewAnzeigeDaten.Items.Add("Bremsmoment [Nm]");
			listViewAnzeigeDaten.Items.Add("Gleichrichter");
			listViewAnzeigeDaten.Items.Add("Getriebeübersetzung Zähler");
			listViewAnzeigeDaten.Items.Add("Getriebeübersetzung Nenner");
			listViewAnzeigeDaten.Items.Add("maximal zulässige Drehzahl [1/min]");
			listViewAnzeigeDaten.Items.Add("maximal zulässiges Moment [Nm]");
			listViewAnzeigeDaten.Items.Add("statisches Flankenspiel [']");
			listViewAnzeigeDaten.Items.Add("Viskositätsklasse Schmierstoff");

			// Datenzeilen
			strString = "";
			ArrayList trennData = new ArrayList();

			// Bytes from 120 to the end become characters and are split at '|': "A|B||C" yields A,
			// B, an empty field and C.
			for (icNext = 120; icNext < rawData.Count; icNext++)
			{
				try
				{
					strHexAscii = Convert.ToChar((int)rawData[icNext]).ToString();
				}
				catch
				{
					// Values outside the char range become a dash, as in the IPOS view.
					strHexAscii = "-";
				}

				if (strHexAscii != "|")
					strString += strHexAscii;
				else
				{
					trennData.Add(strString);
					strString = "";
				}
			}

			// Adds the text after the last separator, so there is always at least one field; with
			// exactly 120 bytes that single field is empty, the first row shows nothing and the
			// rest show dashes.
			trennData.Add(strString);

			// Fields beyond the 28 rows are ignored, and rows without a field get a dash.
			for (icNext = 0; icNext < listViewAnzeigeDaten.Items.Count; icNext++)
				if (trennData.Count > icNext)
					listViewAnzeigeDaten.Items[icNext].SubItems.Add(trennData[icNext].ToString());
				else
					listViewAnzeigeDaten.Items[icNext].SubItems.Add("-");

			// Opens on the Motorführung tab.
			tabControlTypSign.SelectedIndex=0;
			
			return true;
		}

		#endregion 
	}
}
