/*
 * Turns the raw data list into a byte array, tries to parse it as a project container, and fills
 * this control with one of two views. The constructor does all the work. If parsing fails, it
 * shows a message box and then a docked raw-data view. If parsing succeeds, it shows a tab control
 * with one text tab per bzip2-compressed file. Two enums for language and inverter class are
 * declared alongside.
 */
#region Using Directives

using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using IXSATO.Movidrive.LzwRle;


#endregion

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Zusammenfassende Beschreibung für VDIProjectData.
	/// </summary>
	public class VDIProjectData : System.Windows.Forms.UserControl
	{
		#region Attributes
		/// <summary>
		/// Kept so the raw-data fallback view can be built from the same source data.
		/// </summary>
		private VDRawData vdRawData;
		// Objekte für VDIRawData-Aufruf
		private Language language;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Construction/Initializing
		public VDIProjectData(VDRawData rawData, Language lang)
		{
			byte [] binData;
			byte tmpByte;
			int rawValue;
			ArrayList al;
			PrjVInfo prjVInfo;
			string errorMessage = "";

			InitializeComponent();

			this.vdRawData = rawData;
			this.language = lang;

			al = new ArrayList();
			for (int i = 0; i < vdRawData.Data.Count; i++)
			{
				rawValue = (int) vdRawData.Data[i];
				// Convert.ToByte throws OverflowException for values outside 0..255 (e.g. 256).
				// This happens before the try block, so it escapes the constructor.
				tmpByte = Convert.ToByte(rawValue);
				al.Add(tmpByte);
			}
			binData = (byte[])(al.ToArray(typeof(byte)));

			// Any parser exception becomes a null prjVInfo plus its message, which routes control
			// to the raw-data fallback.
			try
			{
				prjVInfo = new PrjVInfo(binData);
			}
			catch(Exception ex)
			{
				prjVInfo = null;
				errorMessage = ex.Message;
			}

			if (prjVInfo == null)
				ShowRawData(errorMessage);
			else
				ShowProjectInfo(prjVInfo);
		}
		#endregion

		#region Cleanup
		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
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
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.DockPadding.All = 4;
			// 
			// VDIProjectData
			// 
			this.Name = "VDIProjectData";
		}
		#endregion

		#region Methods
        private bool ShowRawData(string Fehlermeldung)
        {
            // The dialog is shown with this control as owner before the raw view is added.
            MessageBox.Show(this, Fehlermeldung + "\nRohdaten werden angezeigt!", "Achtung", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            VDIRawData rawData = new VDIRawData(vdRawData, true, this.language);
            rawData.Parent = this;
            rawData.Dock = DockStyle.Fill;

            return true;
        }

		private bool ShowProjectInfo(PrjVInfo prjVInfo)
		{
			ArrayList ilData;
			string data, description;
			PrjDatei file;
			LzwWrap.BZERR resultcode;

			//<TabControl>
			TabControl tc = new TabControl();
			tc.Appearance = TabAppearance.FlatButtons;
			//</TabControl>

			for (int i = 0; i < prjVInfo.AnzDateien; i++)
			{
				file = (PrjDatei )prjVInfo.Dateien[i];
				data = "";
				// Files with any other compression type get no tab at all.
				if (file.Kompr == PrjDatei.KOMPRTYP.bzip2)
				{
					// The output buffer is sized from the stored uncompressed length, and that
					// capacity is passed by ref to the decompressor.
					byte [] deComData = new byte[(long)file.QuellLen];
					uint length = (uint) deComData.Length;
					
					try
					{
						resultcode = LzwWrap.BZipDecompress(deComData, ref length, file.abData);
					}
					catch
					{
						// An exception from the wrapper is mapped to an error code, so the tab
						// still appears with the error text.
						resultcode = LzwWrap.BZERR.BZ_IO_ERROR;
					}

					if (resultcode == LzwWrap.BZERR.BZ_OK)
					{
						if (file.Typ == PrjDatei.DATEITYP.Text)
						{
							data = Encoding.ASCII.GetString(deComData);
						}
						else 
						{
							// Non-text files show only this placeholder, not their content.
							data = "Projektdatei";
							
						}
						ilData = new ArrayList();
						ilData.Add(data);
					}
					else
					{
						ilData = new ArrayList();
						ilData.Add("Fehler beim Dekomprimieren der Datei");
					}
					
					description = file.Name;
                    // Keeps only the part after the last backslash, e.g. "dir\\main.txt" becomes
                    // "main.txt". With no backslash, LastIndexOf gives -1 and the whole name is
                    // kept.
                    description = description.Substring(description.LastIndexOf("\\") + 1);
					TabPage tp = new TabPage(description);
					VDITextBox vdiText = new VDITextBox(ilData);
					vdiText.Parent = tp;
					vdiText.Dock = DockStyle.Fill;

					tc.TabPages.Add(tp);
				}
			}

			// The tab control is attached only after all pages have been added.
			tc.Parent = this;
			tc.Dock = DockStyle.Fill;

			return true;
		}
		#endregion
	}

	#region Common Types
	public enum Language
	{
		Deutsch,
		English,
		Francais,
	}
	
	#region stuff describing movidrive / movitrac
	//This defines the different movidrive versions.
	public enum InverterClass
	{
		Unbekannt,
		MovidriveA,
		MovidriveB,
		Movitrac07,
		Movitrac07B,
		Moviaxis,
	}
	#endregion
	#endregion
}
