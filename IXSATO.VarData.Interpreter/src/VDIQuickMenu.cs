/*
 * Lists quick menu entries. Each group of Granularity raw bytes yields a menu number from its
 * first two bytes. Each number is shown with its position and a parameter text looked up in the
 * XML file in the interface language. Everything is built once, from the constructor.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
/// <summary>
/// Anzeige der Quick-Menü-Einträge (Menünummer und Parameterbeschreibung).
/// </summary>
public class VDIQuickMenu : System.Windows.Forms.UserControl
{
	private VDRawData rawData;
	private IxsatoMoviDriveXmlFile xmlFile;
	private Language language;
	private ListView listViewQuickMenu;
	private System.ComponentModel.Container components = null;

	public VDIQuickMenu(VDRawData vdRawData, IxsatoMoviDriveXmlFile XMLFile, Language lang)
	{
		InitializeComponent();
		rawData		= vdRawData;			// Rohdaten
		xmlFile		= XMLFile;				// Zugriff auf XML-Datei
		language	= lang;					// Sprachebene
		ShowQuickMenu();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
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
		this.listViewQuickMenu = new System.Windows.Forms.ListView();
		this.SuspendLayout();
		// 
		// listViewQuickMenu
		// 
		this.listViewQuickMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.listViewQuickMenu.Dock = System.Windows.Forms.DockStyle.Fill;
		this.listViewQuickMenu.FullRowSelect = true;
		this.listViewQuickMenu.GridLines = true;
		this.listViewQuickMenu.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.listViewQuickMenu.HoverSelection = true;
		this.listViewQuickMenu.Location = new System.Drawing.Point(0, 0);
		this.listViewQuickMenu.Name = "listViewQuickMenu";
		this.listViewQuickMenu.Size = new System.Drawing.Size(400, 368);
		this.listViewQuickMenu.TabIndex = 1;
		this.listViewQuickMenu.TabStop = false;
		this.listViewQuickMenu.View = System.Windows.Forms.View.Details;
		// 
		// VDIQuickMenu
		// 
		this.Controls.Add(this.listViewQuickMenu);
		this.Name = "VDIQuickMenu";
		this.Size = new System.Drawing.Size(400, 368);
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Returns true on every path.
	/// </summary>
	private bool ShowQuickMenu()
	{
		ArrayList arrMenus = new ArrayList();

		// Parameterbeschreibung //
		for(int i=0; i<rawData.Data.Count/rawData.Granularity; i++)
		{
			// nach 16-Bit Zahl umwandeln //
			int index	= i*rawData.Granularity;
			// The first byte is high: 0x20, 0x05 gives 0x2005 = 8197. Bytes after the first two in
			// a group are skipped.
			int menuNR	= AddInts(0, 0, (int)rawData.Data[index], (int)rawData.Data[index+1]);

			// Menünummer anhängen //
			arrMenus.Add(menuNR);	
		}

		// Überschriftendefinition //
		string[] items		= {
								  "#","Menünummer", "Parameterbeschreibung"
							  };				
		int[] tabItemSizes = {
								50, 80, 340
							 };									
	
		this.listViewQuickMenu.Clear();
		this.listViewQuickMenu.Columns.Add(items[0].ToString(), tabItemSizes[0], HorizontalAlignment.Right);
		this.listViewQuickMenu.Columns.Add(items[1].ToString(), tabItemSizes[1], HorizontalAlignment.Right);
		this.listViewQuickMenu.Columns.Add(items[2].ToString(), tabItemSizes[2], HorizontalAlignment.Left);
		for(int i=0; i<arrMenus.Count; i++)
		{
			int nMenu = (int)arrMenus[i];
			// Masking limits the value to 0 through 65535, so only 0xFFFF entries are skipped. The
			// row numbers still count them, which leaves gaps in the # column.
			if(nMenu < 65535) 
			{
				ListViewItem item = this.listViewQuickMenu.Items.Add((i+1).ToString());
				// English maps to "GB", Francais to "F", and every other language to "D".
				item.SubItems.Add(nMenu.ToString());
				// Menu texts are requested in the interface language.
				item.SubItems.Add(xmlFile.GetMenuText(nMenu, language == Language.English ? "GB" : language == Language.Francais ? "F" : "D"));
			}
		}
		return true;
	}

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
