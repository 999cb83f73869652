/*
 * Builds a tab control with one page per raw parameter table, choosing each page's view from the
 * table's start address. ParseRawDataParamTab first packs each table's bytes into numbers through
 * AddInts. Most tables then go to a list-only VDIGraph numbered from the start address. The IPOS
 * program table is disassembled into text with the chosen disassembler class and shown in a text
 * box, falling back to a raw-data view if disassembly throws. Pages are added in the order of the
 * input list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

//--- für die Assembler Klasse ---
using IXSATO;
using IXSATO.IPOS;
using IXSATO.IPOS.Movidrive;

using IXSATO.VarData;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Summary description for VDIParamTables.
	/// </summary>
	public class VDIParamTables : UserControl
	{
		//--- public ENUM ---
		public enum DisAssemClass
		{
			ClassA = 0,
			ClassB = 1
		}

		//--- private Konstantenvariablen für Shell-Parameterbereiche ---
		private const int Shellmerker	= 10000	;			// Shellmerker    10000 - 10250
		private const int QSDaten		= 10250	;			// QS-Daten       10250 - 10300
		private const int Stromtabelle	= 10300	;			// Stromtabelle   10300 - 10600
		private const int Flusstabelle	= 10600	;			// Flußtabelle    10600 - 11000
		private const int IPOSDaten		= 11000	;			// IPOS-Daten     11000 - 16000
		private const int IPOSProgramm	= 16000	;			// IOPS-Programm  16000 - 20000
		private const int Kurve0		= 20000	;			// Kurve0         20000 ...

		//--- private Variablen ---
		private ArrayList				vdRawDataArray;			// akt. Rohdaten auf wachsender Speicher
		private Language				language				= Language.English;	// Sprache der Oberfläche
		private DisAssemClass			disAssemblerClass		= DisAssemClass.ClassA;

		//--- private GUI-Variablen ---
		private TabControl				tabControlParamTables;

		//--- nicht benötigt (Interface) ---
		private System.ComponentModel.Container components = null;

		//--- Public Konstruktoren ---
		public VDIParamTables(ArrayList rawDataArray, Language lang, DisAssemClass daClass)
		{
			InitializeComponent();
			// The list is kept by reference and read once, in ShowParamTables.
			vdRawDataArray		= rawDataArray;
			language			= lang;
			disAssemblerClass	= daClass;
			ShowParamTables();
		}
        
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlParamTables = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControlParamTables
			// 
			this.tabControlParamTables.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlParamTables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlParamTables.Location = new System.Drawing.Point(0, 4);
			this.tabControlParamTables.Name = "tabControlParamTables";
			this.tabControlParamTables.SelectedIndex = 0;
			this.tabControlParamTables.Size = new System.Drawing.Size(520, 476);
			this.tabControlParamTables.TabIndex = 0;
			// 
			// VDIParamTables
			// 
			this.Controls.Add(this.tabControlParamTables);
			this.DockPadding.Top = 4;
			this.Name = "VDIParamTables";
			this.Size = new System.Drawing.Size(520, 480);
			this.ResumeLayout(false);

		}
		#endregion

		private void ShowParamTables()
		{
			tabControlParamTables.TabPages.Clear();
			for(int i=0; i<this.vdRawDataArray.Count; i++) 
			{
				VDRawData rData		= (VDRawData)this.vdRawDataArray[i];
				ArrayList  intArray	= ParseRawDataParamTab(rData);

				TabPage page = new TabPage();
				string toolTip;
				int start = rData.StartAddress;
				switch(start)
				{
					case Shellmerker:				// Shellmerker    10000 - 10250
						// The start address is passed as the index offset, so the list rows are
						// numbered 10000, 10001, and so on for this table.
						VDIGraph graph1 = new VDIGraph(this.language, intArray, VDIGraph.Appearance.ListView, start);
						graph1.Parent = page; 
						graph1.Dock = DockStyle.Fill;				  	
						toolTip = "Shellmerker";
						break;
					case QSDaten:					// QS-Daten       10250 - 10300
						VDIGraph graph2 = new VDIGraph(this.language, intArray, VDIGraph.Appearance.ListView, start);
						graph2.Parent = page; 
						graph2.Dock = DockStyle.Fill;				  	
						toolTip = "QS-Daten";
						break;
					case Stromtabelle:			// Stromtabelle   10300 - 10600
						VDIGraph graph3 = new VDIGraph(this.language, intArray, VDIGraph.Appearance.ListView, start);
						graph3.Parent = page; 
						graph3.Dock = DockStyle.Fill;				  	
						toolTip = "Stromtabelle";
						break;
					case Flusstabelle:			// Flußtabelle    10600 - 11000
						VDIGraph graph4 = new VDIGraph(this.language, intArray, VDIGraph.Appearance.ListView, start);
						graph4.Parent = page; 
						graph4.Dock = DockStyle.Fill;				  	
						toolTip = "Flusstabelle";
						break;
					case IPOSDaten:				// IPOS-Daten     11000 - 16000
						VDIGraph graph5 = new VDIGraph(this.language, intArray, VDIGraph.Appearance.ListView, start);
						graph5.Parent = page; 
						graph5.Dock = DockStyle.Fill;				  	
						toolTip = "IPOS-Daten";
						break;
					case IPOSProgramm:			// IOPS-Programm  16000 - 20000
						toolTip = "IPOS-Programm";
						IposAsmProgramm iposAsmProgramm = new IposAsmProgramm();

						// ParamArray umwandeln //
						ushort[] paraTabArray = (ushort[])intArray.ToArray(typeof(ushort));
						
						// Disassemblieren //
						bool retDisassem = true;
						// ClassB selects DisAssemB, and ClassA or any other value uses DisAssemA.
						// Both are called the same way, and any exception marks the data as
						// undecodable.
						if(disAssemblerClass == DisAssemClass.ClassB) {
							DisAssemB disAssembler = new IXSATO.IPOS.Movidrive.DisAssemB();
							try 
							{		// falsche Daten abfangen 
								disAssembler.DisAssembler(iposAsmProgramm, paraTabArray);
							}
							catch {
								retDisassem = false;
							}
						}
						else {
							DisAssemA disAssembler = new IXSATO.IPOS.Movidrive.DisAssemA();
							try 
							{		// falsche Daten abfangen 
								disAssembler.DisAssembler(iposAsmProgramm, paraTabArray);
							}
							catch {
								retDisassem = false;
							}
						}

						if(retDisassem)
						{
							// Anzeige der Disassemblierung //
							ArrayList outCodeStr = new ArrayList();
							// Produces one line of text per disassembled entry, in program order.
							for(int j=0; j<iposAsmProgramm.Count; j++) {
								outCodeStr.Add(iposAsmProgramm[j].Text);	
							}
							VDITextBox textBox = new VDITextBox(outCodeStr);
							textBox.Parent = page; 
							textBox.Dock = DockStyle.Fill;				  
						}
						else {
							// Anzeige der Rohdaten //
							VDIRawData rawData6 = new VDIRawData(rData, true, this.language); 
							rawData6.Parent = page;
							rawData6.Dock = DockStyle.Fill;
						}
						break;
					case Kurve0:				// Kurve0         20000 ...
					// Kurve0 and any unlisted start address share one list view; the tab caption
					// is then the address number.
					default:
						VDIGraph graph7 = new VDIGraph(this.language, intArray, VDIGraph.Appearance.ListView, start);
						graph7.Parent = page; 
						graph7.Dock = DockStyle.Fill;				  	
						toolTip = start.ToString();
						break;
				}
				// Page anhängen //
				page.Text = toolTip;
				tabControlParamTables.TabPages.Add(page);
			}
		}

		/// <summary>
		/// A null table gives an empty list. Bytes at the end that do not fill a whole group of
		/// Granularity bytes are ignored.
		/// </summary>
		private ArrayList ParseRawDataParamTab(VDRawData rData)
		{
			int nInt1, n1, n2;
			ArrayList parseParamTabRet = new ArrayList();

			if(rData != null) 
			{
				if(rData.StartAddress == IPOSProgramm)
				{
					// With granularity 2, each byte pair becomes one word, first byte high: 0x12,
					// 0x34 gives 0x1234.
					if(rData.Granularity == 2)
					{
						for(int j=0; j<rData.Data.Count/rData.Granularity; j++) 
						{
							// Daten - Ergänzungen auf Int's //
							n2 = j*rData.Granularity;
							nInt1 = AddInts(0, 0, (int)rData.Data[n2], (int)rData.Data[n2+1]);
							parseParamTabRet.Add((ushort)nInt1);
						}
					}
					else
					{
						// Otherwise each four-byte group becomes two words, with the second pair
						// stored first: 12 34 56 78 gives 0x5678, then 0x1234.
						for(int j=0; j<rData.Data.Count/rData.Granularity; j++) 
						{
							// Daten - Ergänzungen auf Int's //
							n2 = j*rData.Granularity;
							nInt1 = AddInts(0, 0, (int)rData.Data[n2], (int)rData.Data[n2+1]);
							n1 = AddInts(0, 0, (int)rData.Data[n2+2], (int)rData.Data[n2+3]);
							parseParamTabRet.Add((ushort)n1);
							parseParamTabRet.Add((ushort)nInt1);
						}
					}
				}
				else 
				{
					for(int j=0; j<rData.Data.Count/rData.Granularity; j++) 
					{
						// Daten - Ergänzungen auf Int's //
						n2 = j*rData.Granularity;
						// For other tables, four bytes with the first byte highest give one signed
						// int: 12 34 56 78 gives 0x12345678, and FF FF FF FF gives -1.
						nInt1 = AddInts((int)rData.Data[n2], (int)rData.Data[n2+1], (int)rData.Data[n2+2], (int)rData.Data[n2+3]);
						parseParamTabRet.Add(nInt1);
					}
				}
			}
			return parseParamTabRet;
		}

		/// <summary>
		/// Packs four values into an int, with the first argument most significant. Only the low 8
		/// bits of each value are used, so 0x1FF counts as 0xFF.
		/// </summary>
		private int AddInts(int IntHH, int IntHL, int IntLH, int IntLL)
		{
			int Int_1 = (IntHH & 0xff) << 24;
			Int_1 += (IntHL & 0xff) << 16;
			Int_1 += (IntLH & 0xff) << 8;
			Int_1 += IntLL & 0xff;
			return Int_1;
		}
	}
}
