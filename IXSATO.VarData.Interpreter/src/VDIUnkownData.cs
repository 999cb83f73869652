/*
 * Shows a list of unidentified records, one tab per VDRawData entry, each holding a VDIRawData
 * dump that fills the tab. ShowUnknownData runs once from the constructor and rebuilds every tab
 * from rawDataArray.
 */
namespace IXSATO.VarData.Interpreter
{
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using IXSATO.VarData;

	/// <summary>
	/// Anzeige komplett unbekannter Daten
	/// </summary>
	public class VDIUnkownData : System.Windows.Forms.UserControl
	{
		private ArrayList rawDataArray;
		private Language language;
		private System.Windows.Forms.TabControl tabControlUnkownData;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Indexed by the integer value of language, so only values 0 to 2 have a tab title.
		/// </summary>
		private string [] tabLangArray = {"Unbekannt", "Unknown","Inconnue"}; 

		/// <summary>
		/// Anzeige komplett unbekannter Daten
		/// </summary>
		public VDIUnkownData(ArrayList vdRawDataArray, Language lang)
		{
			InitializeComponent();

			// Übergabe der Parameter
			rawDataArray = vdRawDataArray;
			language = lang;
			
			// Allgemeine Informationen
			ShowUnknownData();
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
		#region WinFormsKlassencode unknown Daten

		private void InitializeComponent()
		{
			this.tabControlUnkownData = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControlUnkownData
			// 
			this.tabControlUnkownData.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlUnkownData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlUnkownData.ItemSize = new System.Drawing.Size(58, 21);
			this.tabControlUnkownData.Location = new System.Drawing.Point(2, 4);
			this.tabControlUnkownData.Name = "tabControlUnkownData";
			this.tabControlUnkownData.SelectedIndex = 0;
			this.tabControlUnkownData.Size = new System.Drawing.Size(572, 618);
			this.tabControlUnkownData.TabIndex = 5;
			this.tabControlUnkownData.TabStop = false;
			// 
			// VDIUnkownData
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControlUnkownData});
			this.DockPadding.Bottom = 2;
			this.DockPadding.Left = 2;
			this.DockPadding.Right = 2;
			this.DockPadding.Top = 4;
			this.Name = "VDIUnkownData";
			this.Size = new System.Drawing.Size(576, 624);
			this.ResumeLayout(false);
		}

		private bool ShowUnknownData()
		{
			this.tabControlUnkownData.TabPages.Clear();

			TabPage tabPage;
			VDIRawData vdRawDataFrame;

			for (int icCount=0; icCount < rawDataArray.Count; icCount++)
			{
				// Tabs are titled with the localized word and the zero-based index, e.g. the
				// second entry becomes "Unbekannt 1" when language is 0.
				tabPage							= new TabPage(tabLangArray[(int)language] + " " + icCount.ToString());
				vdRawDataFrame					= new VDIRawData((VDRawData) rawDataArray[icCount], true,  language);
				vdRawDataFrame.Parent			= this;
				vdRawDataFrame.Dock				= DockStyle.Fill;
				// Adding the frame to the page makes the page its parent, replacing the Parent set
				// to this control above.
				tabPage.Controls.Add(vdRawDataFrame);
				this.tabControlUnkownData.TabPages.Add(tabPage);
			}
			return true;
		}
		#endregion 
	}
}
