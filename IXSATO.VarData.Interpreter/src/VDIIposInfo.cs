/*
 * Shows the IPOS info block of one VDRawData record as a two-column table of ten labelled values.
 * The constructor builds the list view, then ShowIposInfo checks the block header and decodes
 * fixed byte offsets, using AddInts to join little-endian bytes into integers. Its return code
 * picks the final view. On success the table stays. An unknown header swaps the whole control for
 * a VDIRawData dump after a message box, and an empty block swaps it for a centred label. Both
 * replacements clear Controls, so the list view is dropped rather than hidden.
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
	/// Anzeige IPOS-Info
	/// </summary>
	public class VDIIposInfo : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Return codes of ShowIposInfo; the constructor's switch has no case for RetErrorFree, so
		/// only then does the filled table remain.
		/// </summary>
		const int RetErrorFree = 0;
		const int RetError = 1;
		const int RetEmty = 2;
		private VDRawData rawData;
		private Language language;
		private System.Windows.Forms.ListView listViewIPOSInfo;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Anzeige IPOS-Info
		/// </summary>
		/// 
		public VDIIposInfo(VDRawData vdRawData, Language lang)
		{
			InitializeComponent();

			// Übergabe der Parameter
			rawData = vdRawData;
			language = lang;
			
			// Allgemeine Informationen
			switch (ShowIposInfo())
			{
				case RetError:
					ShowRawData();
					break;
				case RetEmty:
					ShowInfoText();
					break;
			}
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

		private void InitializeComponent()
		{
			this.listViewIPOSInfo = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listViewIPOSInfo
			// 
			this.listViewIPOSInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewIPOSInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewIPOSInfo.FullRowSelect = true;
			this.listViewIPOSInfo.GridLines = true;
			this.listViewIPOSInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewIPOSInfo.HoverSelection = true;
			this.listViewIPOSInfo.Location = new System.Drawing.Point(0, 0);
			this.listViewIPOSInfo.Name = "listViewIPOSInfo";
			this.listViewIPOSInfo.Size = new System.Drawing.Size(440, 432);
			this.listViewIPOSInfo.TabIndex = 5;
			this.listViewIPOSInfo.TabStop = false;
			this.listViewIPOSInfo.View = System.Windows.Forms.View.Details;
			// 
			// VDIIposInfo
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.listViewIPOSInfo});
			this.Name = "VDIIposInfo";
			this.Size = new System.Drawing.Size(440, 432);

			this.ResumeLayout(false);
		}
		#region WinFormsKlassencode Variablendaten-IPOS-Info

		private void ShowRawData()
		{
			MessageBox.Show(this, "Unbekannte Struktur.\nRohdaten werden angezeigt!",
				"Achtung", 
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

			// Removing the list view lets the raw-data view, attached through Parent below, take
			// the whole area inside a padding of 4.
			this.Controls.Clear();

			this.BackColor=System.Drawing.SystemColors.Control;
			this.DockPadding.All=4;
			VDIRawData vdRawData=new VDIRawData(rawData, true, language);
				vdRawData.Parent=this;
				vdRawData.Dock = DockStyle.Fill;
		}
		private void ShowInfoText()
		{
			// Clearing drops the list view so the docked label fills the control alone.
			this.Controls.Clear();

			this.BackColor=SystemColors.Control;
			Label lblText=new Label();
			lblText.TextAlign=ContentAlignment.MiddleCenter;
			lblText.Text="Der IPOSInfo-Bereich enthält keine Informationen (Länge=0)!";
			this.Controls.Add(lblText);
			lblText.Dock=DockStyle.Fill;
		}
		
		/// <summary>
		/// Reads rawData.Data as boxed int byte values; each cast to int throws if an entry is
		/// another type, and the decoded branch needs at least 54 entries. Column headers and all
		/// ten caption rows are added before the header check, so on failure they exist only until
		/// the caller clears the control.
		/// </summary>
		private int ShowIposInfo()
		{
			ArrayList rawDataArray;
			int LowH,LowL,HighL,HighH,intInfo,intLength;
			string strString, strHexAscii;
			string[] captions = 
			{ 
				"Zähler des Umrechnungsfaktors der Anwendereinheit in inc.", 
				"Nenner des Umrechnungsfaktors der Anwendereinheit in inc.",
				"Anwendereinheit für Positionen innerhalb IPOS-Programm",
				"IPOS-Programmlänge in WORDs",
				"Herkunft des Programms",
				"Major-Version der Quelle",
				"Minor-Version der Quelle",
				"Kennung der Quelle",
				"Programmversion der Quelle",
				"Zeitpunkt der Erstellung"
			};
			
			string[] colCaptions = 
			{
				"IPOS-Programmbeschreibnung",
				"Wert"
			};

			int[] colWidth =  { 300, 200 };

			int i;

			rawDataArray = rawData.Data;

			listViewIPOSInfo.Clear();
			listViewIPOSInfo.GridLines=true;
			listViewIPOSInfo.Visible=true;

			listViewIPOSInfo.Columns.Add(colCaptions[0].ToString(), colWidth[0], HorizontalAlignment.Right);
			listViewIPOSInfo.Columns.Add(colCaptions[1].ToString(), colWidth[1], HorizontalAlignment.Left);

			// Row i matches captions[i], and the values below are attached by these fixed indices,
			// so the caption order must follow the byte layout.
			for (i=0; i < captions.Length; i++)
				listViewIPOSInfo.Items.Add(captions[i]);

			// Länge 120 Byte, ab Byte 56
			LowH = (int) rawDataArray[0];
			LowL = (int) rawDataArray[1];
			// Bytes 0 and 1 form a little-endian 16-bit length with byte 1 high: 0x78, 0x00 gives
			// 120. Bytes 2–3 are read the same way, 0x38, 0x00 giving 56.
			intLength = AddInts (0,0,LowL,LowH);
			LowH = (int) rawDataArray[2];
			LowL = (int) rawDataArray[3];
			intInfo = AddInts (0,0,LowL,LowH);

			// Only this exact header is decoded. Otherwise bytes 2–3 alone decide: nonzero means
			// an unknown structure, zero means an empty block; the length in bytes 0–1 plays no
			// part in that choice.
			if (intLength == 120 && intInfo == 56)
			{
				//Umrechnungsfaktor
				LowH = (int) rawDataArray[4];
				LowL = (int) rawDataArray[5];
				HighL = (int) rawDataArray[6];
				HighH = (int) rawDataArray[7];
				// 32-bit little-endian value from bytes 4–7, e.g. 0x10, 0x00, 0x00, 0x00 gives 16;
				// bytes 8–11 below are read the same way.
				intInfo = AddInts (HighH,HighL,LowL,LowH);
				listViewIPOSInfo.Items[0].SubItems.Add(intInfo.ToString());

				LowH = (int) rawDataArray[8];
				LowL = (int) rawDataArray[9];
				HighL = (int) rawDataArray[10];
				HighH = (int) rawDataArray[11];
				intInfo = AddInts (HighH,HighL,LowL,LowH);
				listViewIPOSInfo.Items[1].SubItems.Add(intInfo.ToString());

				//Anwendereinheit
				strString = "";

				// Twelve bytes, 12 to 23, become one character each; zero bytes are kept as NUL
				// characters rather than ending the text.
				for (i = 12; i < 24; i++)
				{ 
					try
					{
						strHexAscii = Convert.ToChar((int)rawDataArray[i]).ToString();
					}
					catch
					{
						// Convert.ToChar throws OverflowException for values below 0 or above
						// 65535; such a byte shows as a dash instead of aborting the table.
						strHexAscii = "-";
					}

					strString = strString + strHexAscii;
				}

				listViewIPOSInfo.Items[2].SubItems.Add(strString);

				// Programmlänge in x WORD
				LowH = (int) rawDataArray[24];
				LowL = (int) rawDataArray[25];
				HighL = (int) rawDataArray[26];
				HighH = (int) rawDataArray[27];
				intInfo = AddInts (HighH,HighL,LowL,LowH);

				listViewIPOSInfo.Items[3].SubItems.Add(intInfo.ToString());

				// Programm-Herkunft als int

				LowH = (int) rawDataArray[28];
				LowL = (int) rawDataArray[29];
				intInfo = AddInts (0,0,LowL,LowH);

				// Origin codes 0 to 5 have names; any other value is shown with its number so
				// unexpected codes stay visible.
				switch (intInfo)
				{
					case 0:
						strString = "undefiniert";
						break;
					case 1:
						strString = "Compiler";
						break;
					case 2:
						strString = "Assembler";
						break;
					case 3:
						strString = "Appl.Modul";
						break;
					case 4:
						strString = "User Appl. Modul";
						break;
					case 5:
						strString = "AppBuilder";
						break;
					default:
						strString = "unbekannt (Kennung: "+intInfo.ToString() + ")";
						break;
				}

				listViewIPOSInfo.Items[4].SubItems.Add(strString);

				//Major Version

				LowH = (int) rawDataArray[30];
				LowL = (int) rawDataArray[31];
				intInfo = AddInts (0,0,LowL,LowH);
				
				// A zero value is shown as a dash rather than 0, here and for the minor version
				// and source id below.
				if (intInfo == 0) 
					listViewIPOSInfo.Items[5].SubItems.Add("-");
				else 
					listViewIPOSInfo.Items[5].SubItems.Add(intInfo.ToString());

				//Minor Version

				LowH = (int) rawDataArray[32];
				LowL = (int) rawDataArray[33];
				intInfo = AddInts (0,0,LowL,LowH);
				
				if (intInfo == 0)
					listViewIPOSInfo.Items[6].SubItems.Add("-");
				else 
					listViewIPOSInfo.Items[6].SubItems.Add(intInfo.ToString());

				// Kennung der Quelle
				LowH = (int) rawDataArray[34];
				LowL = (int) rawDataArray[35];
				intInfo = AddInts (0,0,LowL,LowH);
				
				if (intInfo == 0)
					listViewIPOSInfo.Items[7].SubItems.Add("-");
				else 
					listViewIPOSInfo.Items[7].SubItems.Add(intInfo.ToString());

				// Programmversion
				strString = "";

				// Four bytes, 36 to 39, as characters, with the same dash fallback as the unit
				// text.
				for (i = 36; i < 40; i++)
				{ 
					try
					{
						strHexAscii = Convert.ToChar((int)rawDataArray[i]).ToString();
					}
					catch
					{
						strHexAscii = "-";
					}

					strString = strString + strHexAscii;
				}

				listViewIPOSInfo.Items[8].SubItems.Add(strString.ToString());

				//Datum und Uhrzeit zusammensetzen

				//Jahr
				HighL = AddInts (0,0,(int)rawDataArray[41],(int)rawDataArray[40]);
				//Monat
				LowH = (AddInts (0,0,(int)rawDataArray[43],(int)rawDataArray[42]));
				//Tag
				LowL = AddInts (0,0,(int)rawDataArray[47],(int)rawDataArray[46]);

				// Year comes from bytes 40–41, month from 42–43 and day from 46–47, each a 16-bit
				// little-endian pair; bytes 44–45 are skipped. The parts are printed
				// day.month.year without zero padding.
				strString = "Datum: " + LowL.ToString() + "." + LowH.ToString() + "." + HighL.ToString();
				//Stunde
				HighL = AddInts (0,0,(int)rawDataArray[49],(int)rawDataArray[48]);
				//Minute
				LowH = AddInts (0,0,(int)rawDataArray[51],(int)rawDataArray[50]);
				//Sekunde
				LowL = AddInts (0,0,(int)rawDataArray[53],(int)rawDataArray[52]);

				// Hour, minute and second come from bytes 48–53 in 16-bit little-endian pairs and
				// are joined as h:m:s without zero padding.
				strString = strString + " / Uhrzeit: " + HighL.ToString() + ":" + LowH.ToString() + ":" +LowL.ToString();

				listViewIPOSInfo.Items[9].SubItems.Add(strString);
			}
			else if (intInfo != 0)
				return RetError;
			else
				return RetEmty;

			return RetErrorFree;
		}

		/// <summary>
		/// Joins four values into one int, keeping only the low 8 bits of each, with IntHH as the
		/// top byte; callers pass 0 for the upper two to build 16-bit values. A top byte of 0x80 or
		/// more sets the sign bit, so 0xFF, 0, 0, 0 yields a negative result.
		/// </summary>
		private int AddInts (Int32 IntHH, Int32 IntHL, Int32 IntLH, Int32 IntLL)
		{ 
			int intInfo;
			
			intInfo = (IntHH & 0xFF) << 24;
			intInfo += (IntHL & 0xFF) << 16;
			intInfo += (IntLH & 0xFF) << 8;
			intInfo += (IntLL & 0xFF);
            
			return intInfo;
		}
		#endregion
	}
}
