/*
 * Shows CAN-open records as a four-column table when the data comes in eight-byte records;
 * otherwise it shows a warning and the raw bytes. Each record yields an index, a subindex, a
 * 32-bit value and an attribute byte. Clicking a column header sorts once by that column and flips
 * the direction for the next click.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Zeigt Can Bus Daten an
	/// </summary>
	public class VDICanOpen : System.Windows.Forms.UserControl
	{
		private int canOpenListSort = 0;
		private VDRawData rawData;
		private Language language;
		private System.Windows.Forms.ListView listViewCanOpen;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// One row of column titles per language, chosen by the integer value of language.
		/// </summary>
		string[,] TabLangArray = new string[3,4]{	{"Index","SubIndex","Wert","Attribut"},
													{"Index","SubIndex","Value","Attribute"},
													{"Index","SubIndex","Valeur","Attribut"}};

		public VDICanOpen(VDRawData vdRawData, Language lang)
		{
			InitializeComponent();

			rawData = vdRawData;
			language = lang;

			if(rawData.Granularity == 8) // ist gültige CanOpen
			{
				ShowCanOpenData();
			}
			else
			{
				ShowRawData();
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
			this.listViewCanOpen = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listViewCanOpen
			// 
			this.listViewCanOpen.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewCanOpen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewCanOpen.FullRowSelect = true;
			this.listViewCanOpen.GridLines = true;
			this.listViewCanOpen.HoverSelection = true;
			this.listViewCanOpen.Location = new System.Drawing.Point(0, 0);
			this.listViewCanOpen.Name = "listViewCanOpen";
			this.listViewCanOpen.Size = new System.Drawing.Size(400, 408);
			this.listViewCanOpen.TabIndex = 1;
			this.listViewCanOpen.TabStop = false;
			this.listViewCanOpen.View = System.Windows.Forms.View.Details;
			this.listViewCanOpen.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCanOpen_ColumnClick);
			// 
			// VDICanOpen
			// 
			this.Controls.Add(this.listViewCanOpen);
			this.Name = "VDICanOpen";
			this.Size = new System.Drawing.Size(400, 408);
			this.ResumeLayout(false);

		}

		#region private functions

		private void ShowRawData()
		{
			MessageBox.Show(this, "Unbekannte Struktur.\nRohdaten werden angezeigt!", "Achtung",
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );

			this.Controls.Clear();
			this.BackColor = System.Drawing.SystemColors.Control;
			this.DockPadding.All = 4;
			VDIRawData rawDataControl = new VDIRawData(rawData, true, language);
			rawDataControl.Parent = this;
			rawDataControl.Dock = DockStyle.Fill;
		}

		private bool ShowCanOpenData()
		{
			int index;
			int value;
			int SubIndex;
			int ObjInfo;
			int[] LstColWidth= new int[4]{40,60,60,200};

			listViewCanOpen.Clear();
			listViewCanOpen.GridLines = true;
			listViewCanOpen.Visible = true;

			
			for (int i=0;i < 4;i++)
			{
				listViewCanOpen.Columns.Add(TabLangArray[(int)language,i].ToString(), LstColWidth[i], HorizontalAlignment.Left );
			}

			// Only whole records are shown: 20 bytes at granularity 8 give two rows, and the last
			// 4 bytes are skipped. Bytes 0-1 form the index, bytes 2-5 the value in big-endian
			// order, byte 6 the subindex and byte 7 the attribute.
			ArrayList tempData = new ArrayList(rawData.Data);

			for(int i=0; i < (rawData.Data.Count / rawData.Granularity); i++)
			{	
				int nOffSet = i * rawData.Granularity;
				index =  AddInts(0,0,(int)tempData[nOffSet+0],(int)tempData[nOffSet+1]);
				value =  AddInts((int)tempData[nOffSet+2],(int)tempData[nOffSet+3],(int)tempData[nOffSet+4],(int)tempData[nOffSet+5]);
				SubIndex = (int)tempData[nOffSet+6];
				ObjInfo = (int)tempData[nOffSet+7];
				listViewCanOpen.Items.Add(index.ToString() );
				// Items[i] is the row just added, because the list was cleared before the loop.
				listViewCanOpen.Items[i].SubItems.Add(SubIndex.ToString() );
				listViewCanOpen.Items[i].SubItems.Add(value.ToString() );
				listViewCanOpen.Items[i].SubItems.Add(ObjInfo.ToString() );
			}

			return true;
		}

		private int AddInts(int IntHH, int IntHL, int IntLH, int IntLL)
		{
			// Packs four bytes big-endian using only the low 8 bits of each argument. For example,
			// 0x12 and 0x34 in the last two slots give 0x1234 = 4660, and a top byte of 0x80 or
			// more gives a negative int.
			int tempInt = (IntHH & 0xFF) << 24;
			tempInt += (IntHL & 0xFF) << 16;
			tempInt += (IntLH & 0xFF) << 8;
			tempInt += (IntLL & 0xFF);

			return tempInt;
		}

		#endregion

		#region events

		private void listViewCanOpen_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// create sorter based on clicked column, using method last used
			listViewCanOpen.ListViewItemSorter
				= new UniversalListViewItemComparer(canOpenListSort, e.Column, 0);

			listViewCanOpen.Sort();
			// Clearing the sorter right after sorting keeps that order fixed until the next header
			// click.
			listViewCanOpen.ListViewItemSorter = null;

			// flip sorting each time they click the column
			if (0 == canOpenListSort)
				canOpenListSort = 1;
			else
				canOpenListSort = 0;
		}

		#endregion


	}
}
