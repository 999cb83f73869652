/*
 * Chooses the overview screen for a data block. The bytes are packed into 32-bit words, and word 0
 * identifies the device family. The control then hosts a MoviAxis overview or a standard overview,
 * or shows a warning and the raw bytes when the block is too short. The companion eof block
 * supplies the length for either screen, and for MoviAxis also the start address.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;



namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Realisiert dieÜ-Bersicht
	/// </summary>
	public class VDIOverview : System.Windows.Forms.UserControl
	{
		VDRawData overviewData;
		VDRawData eofData;
		Language language;
		InverterClass invertClass;
		
		/// <summary>
		/// Reports the detected class even when the raw view is shown.
		/// </summary>
		public InverterClass Inverter
		{
			get
			{
				return this.invertClass;
			}
		}

		private System.Collections.ArrayList parsedData;

		private System.ComponentModel.Container components = null;

		public VDIOverview(VDRawData overview, VDRawData eof, Language lang)
		{
			InitializeComponent();

			// Must be assigned before GetParsedData runs, because that loop takes its bound from
			// overviewData.
			overviewData = overview;
			eofData = eof;
			language = lang;

			parsedData = new ArrayList(GetParsedData(overview.Data));
			invertClass = GetInverterClass(parsedData);

			// Fewer than 120 bytes (30 words) always falls back to raw data, before the device
			// class is considered.
			if(overviewData.Data.Count < 120)//it IS possible to have less data and still have valid ov data
			{
				ShowRawData();
			}
			else if(invertClass == InverterClass.Moviaxis)//get a moviaxis OV-screen
			{
				VDIMoviAxisOverview overviewMoviaxis = new VDIMoviAxisOverview(parsedData, eofData.DataLenght, eofData.StartAddress);
				overviewMoviaxis.Parent = this;
				overviewMoviaxis.Dock = System.Windows.Forms.DockStyle.Fill;
			}
			else //get a standard OV-screen
			{
				VDIStandardOverview overviewStandard = new VDIStandardOverview(parsedData, eofData.DataLenght);
				overviewStandard.Parent = this;
				overviewStandard.Dock = System.Windows.Forms.DockStyle.Fill;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Name = "VDIOverview";
			this.Size = new System.Drawing.Size(424, 288);
		}

		#region private functions

		private ArrayList GetParsedData(ArrayList Data)
		{
			ArrayList myData = new ArrayList();
			int MyTempInt;
			int IntHH;
			int IntHL;
			int IntLH;
			int IntLL;

			// Groups each four bytes into one big-endian word; trailing bytes that do not fill a
			// word are dropped, so 122 bytes give 30 words.
			for(int i = 0; i < (overviewData.Data.Count / 4); i++)
			{
				IntHH = (int)Data[(i * 4)];
				IntHL = (int)Data[(i * 4 + 1)];
				IntLH = (int)Data[(i * 4 + 2)];
				IntLL = (int)Data[(i * 4 + 3)];

				MyTempInt = AddInts(IntHH, IntHL, IntLH, IntLL);
				myData.Add(MyTempInt);
			}

			return myData;
		}

		private InverterClass GetInverterClass(ArrayList Data)
		{
			IXSATO.Defines.IXSATODeviceType deviceType;
			InverterClass invertClass;
			
			if (Data.Count >= 1)
			{
				// Word 0 is taken bit for bit, so a top byte of 0x80 or more gives a large
				// unsigned value, not an OverflowException.
				uint MDXIndex = unchecked((uint)(int)Data[0]);
				deviceType = IXSATO.Movidrive.Utilities.DeviceType.GetIXSATODeviceType(MDXIndex);
				uint check;

				switch(deviceType)
				{
					case IXSATO.Defines.IXSATODeviceType.MDX_A:
						invertClass = InverterClass.MovidriveA;
						break;
					case IXSATO.Defines.IXSATODeviceType.MDX_B:
						invertClass = InverterClass.MovidriveB;
						break;
					case IXSATO.Defines.IXSATODeviceType.MC07:
						invertClass = InverterClass.Movitrac07;
						break;
					case IXSATO.Defines.IXSATODeviceType.MC07B:
						invertClass = InverterClass.Movitrac07B;
						break;
					case IXSATO.Defines.IXSATODeviceType.MDN: // array stimmt
						invertClass = InverterClass.Moviaxis;
						break;
					// An unrecognised code still counts as MoviAxis when word 19 equals 20, which
					// needs at least 20 words.
					default: // Prüfe, ob Line Props vohanden
						if(Data.Count >= 20) // es gibt keine Konstante, nur den Wert  
						{
							check = unchecked((uint)(int)Data[19]) ;
							if(check == 20) // contained axis dimension
							{
								invertClass = InverterClass.Moviaxis;
							}
							else
							{
								invertClass = InverterClass.Unbekannt;
							}
						}
						else
						{
							invertClass = InverterClass.Unbekannt;
						}
						break;
				}
			}
			else
			{
				// An empty list gives Unbekannt without calling the device lookup.
				invertClass = InverterClass.Unbekannt;
			}
			return invertClass;
		}

		private bool ShowRawData()
		{
			MessageBox.Show(this, "Unbekannte Struktur.\nRohdaten werden angezeigt!", "Achtung",
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );

			this.Controls.Clear();
			this.BackColor = System.Drawing.SystemColors.Control;
			this.DockPadding.All = 4;
			// The raw view shows the overview block, not the eof block.
			VDIRawData rawDataControl = new VDIRawData(overviewData, true, language);
			rawDataControl.Parent = this;
			rawDataControl.Dock = DockStyle.Fill;

			return true;
		}

		private int AddInts(int IntHH, int IntHL, int IntLH, int IntLL)
		{
			// Each argument contributes only its low byte, so the bytes 0x00, 0x00, 0x01, 0x00
			// give 256.
			int tempInt = (IntHH & 0xFF) << 24;
			tempInt += (IntHL & 0xFF) << 16;
			tempInt += (IntLH & 0xFF) << 8;
			tempInt += (IntLL & 0xFF);

			return tempInt;
		}

		#endregion
	}
}
