/*
 * Shows each data block on its own tab, titled with the block's start address, holding a graph and
 * list of its 32-bit values.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;



namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Realisiert die Anzeige von Kurvendarstellungen
	/// </summary>
	public class VDIShapes : System.Windows.Forms.UserControl
	{
		ArrayList vdRawDataArray;
		Language language;

		private System.Windows.Forms.TabControl tabControlShapes;
		private System.ComponentModel.Container components = null;

		public VDIShapes(ArrayList rawDataArray, Language lang)
		{
			InitializeComponent();

			vdRawDataArray = rawDataArray;
			language = lang;

			ShowShapes();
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
			this.tabControlShapes = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControlShapes
			// 
			this.tabControlShapes.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlShapes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlShapes.Location = new System.Drawing.Point(0, 4);
			this.tabControlShapes.Name = "tabControlShapes";
			this.tabControlShapes.SelectedIndex = 0;
			this.tabControlShapes.Size = new System.Drawing.Size(464, 428);
			this.tabControlShapes.TabIndex = 0;
			// 
			// VDIShapes
			// 
			this.Controls.Add(this.tabControlShapes);
			this.DockPadding.Top = 4;
			this.Name = "VDIShapes";
			this.Size = new System.Drawing.Size(464, 432);
			this.ResumeLayout(false);

		}

		#region private functions

		private void ShowShapes()
		{
			for(int i = 0; i < vdRawDataArray.Count; i++)
			{
				AddShape((VDRawData)vdRawDataArray[i]);
			}
		}

		private bool AddShape(VDRawData vdRawData)
		{
			ArrayList _Data = new ArrayList();
			int _Value;
			int _offset;
			TabPage shapeTabPage;
			VDIGraph shape;

			// Each record of Granularity bytes gives one value from its first four bytes, so
			// Granularity must be at least 4. At granularity 8, bytes 4-7 of each record are
			// ignored, and a trailing partial record is dropped.
			for(int i = 0; i < (vdRawData.Data.Count / vdRawData.Granularity); i++)
			{
				_offset = i * vdRawData.Granularity;
				_Value = AddInts((int)vdRawData.Data[_offset + 0],
					(int)vdRawData.Data[_offset + 1],
					(int)vdRawData.Data[_offset + 2],
					(int)vdRawData.Data[_offset + 3]);

				_Data.Add(_Value);
			}

			shapeTabPage = new TabPage("Kurve " +vdRawData.StartAddress.ToString());
			shape = new VDIGraph(language, _Data, VDIGraph.Appearance.GraphAndListView,1);
			shape.Parent = shapeTabPage;
			shape.Dock = System.Windows.Forms.DockStyle.Fill;

			tabControlShapes.TabPages.Add(shapeTabPage);

			return true;
		}

		private int AddInts(int IntHH, int IntHL, int IntLH, int IntLL)
		{
			// Big-endian packing of the low byte of each argument, so 0x01, 0x00, 0x00, 0x00 gives
			// 16777216.
			int tempInt = (IntHH & 0xFF) << 24;
			tempInt += (IntHL & 0xFF) << 16;
			tempInt += (IntLH & 0xFF) << 8;
			tempInt += (IntLL & 0xFF);

			return tempInt;
		}

		#endregion

	}
}
