/*
 * Shows the contents of a VarData file in a window: a tree of content nodes on the left and a page
 * on the right for whichever node is selected. A file arrives from the command line, the open
 * dialog or the upload dialog, or as an array of online data. It is parsed into an XMLData
 * container, and MyTree fills treeView1 from it. Selecting a node builds that section's viewer
 * control on its page the first time, sets a per-section flag, and after that only switches pages.
 * Building the overview decides the inverter class and the parameter description file, which the
 * parameter, parameter-table and quick-menu pages then read. So the overview has to be built for a
 * file before those pages. VDI_Load creates the description files before any file is opened.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace IXSATO.VarData.Interpreter
{
    /// <summary>
    /// Main window. It holds the parsed data of the current file, the section pages built for it so
    /// far, and the description files for each device family.
    /// </summary>
    public class VDI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each TAB_* value is an index into tabControl1's pages. treeView1_AfterSelect passes them
        /// to SelectedIndex, and SetStatusBarTexts switches on them. TAB_BLAMK is the page that
        /// holds labelHinweis and is used for hints and for nodes that cannot be shown.
        /// </summary>
        public const int TAB_BLAMK          = 0;
        public const int TAB_PARAM          = 1;
        public const int TAB_PARAM_TAB      = 2;
        public const int TAB_POWER_STACK    = 3;
        public const int TAB_CONTROL_DEVICE = 4;
        public const int TAB_PROJECT_DATA   = 5;
        public const int TAB_SHAPE          = 6;
        public const int TAB_TYP_SIGN       = 7;
        public const int TAB_SCRATCH_PAD    = 8;
        public const int TAB_QUICK_MENU     = 9;
        public const int TAB_IPOS_VARIABLES_TEXT = 10;
        public const int TAB_IPOS_INFO      = 11;
        public const int TAB_CAN_OPEN       = 12;
        public const int TAB_OVERVIEW       = 13;
        public const int TAB_UNKOWN_DATA    = 14;

        public const int RET_EMTY           = -1;   //->kein Fehler, es wird bereits ein neuer Tabs oder Node angezeigt
        public const int RET_ERROR_FREE     = 0;    //->konnte ohne Fehler angezeigt werden       
        public const int RET_ERROR          = 1;    //->es ist ein Fehler aufgetreten
        public const int RET_LANGUAGE_ERROR = 2;    //->konnte nicht angezeigt werden, da Sprache nicht unterstützt wird 

        /// <summary>
        /// One flag per section page. A flag is set once that page's viewer has been built for the
        /// current file, so a later selection of the same node only switches pages. SetTabStatus
        /// clears all of them whenever a new file is loaded.
        /// </summary>
        private bool ParamlistExist;
        private bool ParamTabsExist;
        private bool PowerStackExist;
        private bool ControlDeviceExist;
        private bool ProjectDataExist;
        private bool ShapesExist;
        private bool TypSignExist;
        private bool ScratchPadExist;
        private bool QuickMenuExist;
        private bool IPOSVariablesExist;
        private bool IPOSInfoExist;
        private bool CanOpenExist;
        private bool OverviewExist;
        private bool UnkownDataExist;
        
        /// <summary>
        /// Set only in ShowOverview from the overview control. ShowParameters reads it for the b100
        /// flag and ShowParamTables reads it for the disassembly class.
        /// </summary>
        private InverterClass inverterClass;

        //Variablendeklarationen
        //=======================
        private string                  C_sVD0File = "NO_AUTOSTART";
        /// <summary>
        /// Executable folder including the trailing separator. It is set in VDI_Load and handed to
        /// UploadForm.
        /// </summary>
        private string                  C_sApplicationPath;
        /// <summary>
        /// Set true only by openFileDialog1_FileOk. menuItemOeffnen_Click clears it before showing
        /// the dialog, so a cancelled dialog leaves it false.
        /// </summary>
        private bool                    C_bFileOK;
        private Language                language; 
        /// <summary>
        /// LoadTexts resets it to 0. VDI_Load closes the form when it equals 1.
        /// </summary>
        private int                     C_nLanguageError;

        /// <summary>
        /// Parameter description file for the current inverter class. ShowOverview points it at one
        /// of the five device instances below or at DummyXmlFile. ShowParameters and ShowQuickMenu
        /// pass it to their viewers.
        /// </summary>
        private IxsatoMoviDriveXmlFile     xmlFile;
        private IxsatoMoviDriveXmlFile     MC07XmlFile;
        private IxsatoMoviDriveXmlFile     MDXAXmlFile;
        private IxsatoMoviDriveXmlFile     MDXBXmlFile;
        private IxsatoMoviDriveXmlFile     MXXmlFile;
        private IxsatoMoviDriveXmlFile     MC07BXmlFile;
        /// <summary>
        /// Created with an empty path. It is used for inverter classes that have no description
        /// file of their own.
        /// </summary>
        private IxsatoMoviDriveXmlFile     DummyXmlFile;

        /// <summary>
        /// Parsed content of the file being shown. It is replaced only after a parse succeeds, and
        /// it stays null until the first file loads, which menuItemHexFormat_Click checks.
        /// </summary>
        private XMLData				    VDData;
        /// <summary>
        /// Built anew from VDData for every loaded file. It fills treeView1 and is asked to select
        /// the first node to show.
        /// </summary>
        private MyTree                  TreeContent;
        private OpenFileDialog          openFileDialog1;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.ToolBar    toolBar1;
        private System.Windows.Forms.Panel  panel1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel  panel2;
        private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// The tab headers are shrunk to 1x1 and the control is shifted to -3,-5, so the user never
		/// sees or clicks them. Pages change only through SelectedIndex. The order of the
		/// Controls.Add calls must match the TAB_* constants.
		/// </summary>
		private System.Windows.Forms.TabControl		tabControl1;
		private System.Windows.Forms.ColumnHeader   NumberColumn;
		private System.Windows.Forms.ColumnHeader	BezeichnungColumn;
		private System.Windows.Forms.ColumnHeader   IndexColumn;
		private System.Windows.Forms.ColumnHeader   WertColumn;
		private System.Windows.Forms.ColumnHeader   EinheitColumn;
		private System.Windows.Forms.ToolBarButton tbbOpen;
		private System.Windows.Forms.TabPage		tabPageParam;
		private System.Windows.Forms.TabPage		tabPageLeer;
		private System.Windows.Forms.TabPage		tabPageOverView;
        private System.Windows.Forms.TabPage        tabPageUnkown;
        private System.Windows.Forms.TabPage        tabPageParamTable;
        private System.Windows.Forms.TabPage        tabPageShape;
		private System.Windows.Forms.ToolBarButton  tbbSeperator1;
        private System.Windows.Forms.ToolBarButton tbbInfo;
        private System.Windows.Forms.MenuItem       menuItemInfo;
		private System.Windows.Forms.Label			labelHinweis;
        private System.Windows.Forms.TabPage tabPageControlDevice;
        private System.Windows.Forms.TabPage tabPagePowerStack;
        private System.Windows.Forms.TabPage tabPageProjectData;
        private System.Windows.Forms.TabPage tabPageTypSign;
        private System.Windows.Forms.TabPage tabPageScratchPad;
        private System.Windows.Forms.TabPage tabPageQuickMenu;
        private System.Windows.Forms.TabPage tabPageIPOSVariablesText;
        private System.Windows.Forms.TabPage tabPageIPOSInfo;
        private System.Windows.Forms.TabPage tabPageCanOpen;
        private System.Windows.Forms.Label          labelMotorfuehrung;
        private System.Windows.Forms.MenuItem menuItemDatei;
        private System.Windows.Forms.MenuItem menuItemOeffnen;
        private System.Windows.Forms.MenuItem menuItemSperator1;
        private System.Windows.Forms.MenuItem menuItemBeenden;
        private System.Windows.Forms.MenuItem menuItemFragezeichen;
        private System.Windows.Forms.MenuItem menuItemSprache;
        private System.Windows.Forms.MenuItem menuItemDeutsch;
        private System.Windows.Forms.MenuItem menuItemEnglisch;
        private System.Windows.Forms.MenuItem menuItemFranzoesisch;
        private System.Windows.Forms.MenuItem menuItemExtras;
        private System.Windows.Forms.MenuItem menuItemHexFormat;
        private System.Windows.Forms.ToolBarButton tbbUpload;
        private System.Windows.Forms.MenuItem menuItemUpload;
        private IXSATO.MenuImages.MenuImage menuImage1;
	
		/// <summary>
		/// The imageList1 and menuImage1 instances are created with this container, so Dispose
		/// releases them through it.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Leaves C_sVD0File at "NO_AUTOSTART", so VDI_Load opens nothing automatically.
        /// </summary>
        public VDI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the path. VDI_Load opens it after the description files exist, because
        /// building the overview assigns one of them.
        /// </summary>
        public VDI(string sFile)
        {
            InitializeComponent();
            C_sVD0File = sFile;
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer. The base
            // class is always called.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VDI));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemDatei = new System.Windows.Forms.MenuItem();
            this.menuItemOeffnen = new System.Windows.Forms.MenuItem();
            this.menuItemUpload = new System.Windows.Forms.MenuItem();
            this.menuItemSperator1 = new System.Windows.Forms.MenuItem();
            this.menuItemBeenden = new System.Windows.Forms.MenuItem();
            this.menuItemExtras = new System.Windows.Forms.MenuItem();
            this.menuItemHexFormat = new System.Windows.Forms.MenuItem();
            this.menuItemSprache = new System.Windows.Forms.MenuItem();
            this.menuItemDeutsch = new System.Windows.Forms.MenuItem();
            this.menuItemEnglisch = new System.Windows.Forms.MenuItem();
            this.menuItemFranzoesisch = new System.Windows.Forms.MenuItem();
            this.menuItemFragezeichen = new System.Windows.Forms.MenuItem();
            this.menuItemInfo = new System.Windows.Forms.MenuItem();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbOpen = new System.Windows.Forms.ToolBarButton();
            this.tbbUpload = new System.Windows.Forms.ToolBarButton();
            this.tbbSeperator1 = new System.Windows.Forms.ToolBarButton();
            this.tbbInfo = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLeer = new System.Windows.Forms.TabPage();
            this.labelHinweis = new System.Windows.Forms.Label();
            this.tabPageParam = new System.Windows.Forms.TabPage();
            this.tabPageParamTable = new System.Windows.Forms.TabPage();
            this.tabPagePowerStack = new System.Windows.Forms.TabPage();
            this.tabPageControlDevice = new System.Windows.Forms.TabPage();
            this.tabPageProjectData = new System.Windows.Forms.TabPage();
            this.tabPageShape = new System.Windows.Forms.TabPage();
            this.tabPageTypSign = new System.Windows.Forms.TabPage();
            this.tabPageScratchPad = new System.Windows.Forms.TabPage();
            this.tabPageQuickMenu = new System.Windows.Forms.TabPage();
            this.tabPageIPOSVariablesText = new System.Windows.Forms.TabPage();
            this.tabPageIPOSInfo = new System.Windows.Forms.TabPage();
            this.tabPageCanOpen = new System.Windows.Forms.TabPage();
            this.tabPageOverView = new System.Windows.Forms.TabPage();
            this.tabPageUnkown = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.NumberColumn = new System.Windows.Forms.ColumnHeader();
            this.BezeichnungColumn = new System.Windows.Forms.ColumnHeader();
            this.IndexColumn = new System.Windows.Forms.ColumnHeader();
            this.WertColumn = new System.Windows.Forms.ColumnHeader();
            this.EinheitColumn = new System.Windows.Forms.ColumnHeader();
            this.labelMotorfuehrung = new System.Windows.Forms.Label();
            this.menuImage1 = new IXSATO.MenuImages.MenuImage(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageLeer.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "vd0,v07,vb7,vmc,vmd,vda";
            this.openFileDialog1.Filter = "Vardata-Datei (*.vd0, *.v07,*.vb7, *.vmc, *.vmd, *.vda)|*.vd0;*.v07;*.vb7;*.vmc;" +
                "*.vmd;*.vda|Alle Dateien (*.*)|*.*";
            this.openFileDialog1.InitialDirectory = ".";
            this.openFileDialog1.Title = "VarData-Datei auswählen";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDatei,
            this.menuItemExtras,
            this.menuItemSprache,
            this.menuItemFragezeichen});
            // 
            // menuItemDatei
            // 
            this.menuImage1.SetMenuImage(this.menuItemDatei, null);
            this.menuItemDatei.Index = 0;
            this.menuItemDatei.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOeffnen,
            this.menuItemUpload,
            this.menuItemSperator1,
            this.menuItemBeenden});
            this.menuItemDatei.OwnerDraw = true;
            this.menuItemDatei.Text = "&Datei*";
            // 
            // menuItemOeffnen
            // 
            this.menuImage1.SetMenuImage(this.menuItemOeffnen, "0");
            this.menuItemOeffnen.Index = 0;
            this.menuItemOeffnen.OwnerDraw = true;
            this.menuItemOeffnen.Text = "Öffnen*";
            this.menuItemOeffnen.Click += new System.EventHandler(this.menuItemOeffnen_Click);
            // 
            // menuItemUpload
            // 
            this.menuImage1.SetMenuImage(this.menuItemUpload, "4");
            this.menuItemUpload.Index = 1;
            this.menuItemUpload.OwnerDraw = true;
            this.menuItemUpload.Text = "Upload";
            this.menuItemUpload.Visible = false;
            this.menuItemUpload.Click += new System.EventHandler(this.menuItemUpload_Click);
            // 
            // menuItemSperator1
            // 
            this.menuImage1.SetMenuImage(this.menuItemSperator1, null);
            this.menuItemSperator1.Index = 2;
            this.menuItemSperator1.OwnerDraw = true;
            this.menuItemSperator1.Text = "-*";
            // 
            // menuItemBeenden
            // 
            this.menuImage1.SetMenuImage(this.menuItemBeenden, null);
            this.menuItemBeenden.Index = 3;
            this.menuItemBeenden.OwnerDraw = true;
            this.menuItemBeenden.Text = "Beenden*";
            this.menuItemBeenden.Click += new System.EventHandler(this.menuItemBeenden_Click);
            // 
            // menuItemExtras
            // 
            this.menuImage1.SetMenuImage(this.menuItemExtras, null);
            this.menuItemExtras.Index = 1;
            this.menuItemExtras.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHexFormat});
            this.menuItemExtras.OwnerDraw = true;
            this.menuItemExtras.Text = "Extras*";
            // 
            // menuItemHexFormat
            // 
            this.menuImage1.SetMenuImage(this.menuItemHexFormat, "5");
            this.menuItemHexFormat.Enabled = false;
            this.menuItemHexFormat.Index = 0;
            this.menuItemHexFormat.OwnerDraw = true;
            this.menuItemHexFormat.Text = "Datei im Hex-Format anzeigen*";
            this.menuItemHexFormat.Click += new System.EventHandler(this.menuItemHexFormat_Click);
            // 
            // menuItemSprache
            // 
            this.menuImage1.SetMenuImage(this.menuItemSprache, null);
            this.menuItemSprache.Index = 2;
            this.menuItemSprache.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDeutsch,
            this.menuItemEnglisch,
            this.menuItemFranzoesisch});
            this.menuItemSprache.OwnerDraw = true;
            this.menuItemSprache.Text = "Sprache/Language/Langage*";
            this.menuItemSprache.Visible = false;
            // 
            // menuItemDeutsch
            // 
            this.menuImage1.SetMenuImage(this.menuItemDeutsch, null);
            this.menuItemDeutsch.Index = 0;
            this.menuItemDeutsch.OwnerDraw = true;
            this.menuItemDeutsch.Text = "Deutsch*";
            // 
            // menuItemEnglisch
            // 
            this.menuImage1.SetMenuImage(this.menuItemEnglisch, null);
            this.menuItemEnglisch.Index = 1;
            this.menuItemEnglisch.OwnerDraw = true;
            this.menuItemEnglisch.Text = "English*";
            // 
            // menuItemFranzoesisch
            // 
            this.menuImage1.SetMenuImage(this.menuItemFranzoesisch, null);
            this.menuItemFranzoesisch.Index = 2;
            this.menuItemFranzoesisch.OwnerDraw = true;
            this.menuItemFranzoesisch.Text = "Francais*";
            // 
            // menuItemFragezeichen
            // 
            this.menuImage1.SetMenuImage(this.menuItemFragezeichen, null);
            this.menuItemFragezeichen.Index = 3;
            this.menuItemFragezeichen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemInfo});
            this.menuItemFragezeichen.OwnerDraw = true;
            this.menuItemFragezeichen.Text = "?*";
            // 
            // menuItemInfo
            // 
            this.menuImage1.SetMenuImage(this.menuItemInfo, "3");
            this.menuItemInfo.Index = 0;
            this.menuItemInfo.OwnerDraw = true;
            this.menuItemInfo.Text = "Info*";
            this.menuItemInfo.Click += new System.EventHandler(this.menuItemInfo_Click);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 568);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(680, 22);
            this.statusBar1.TabIndex = 8;
            this.statusBar1.Text = "statusBar1";
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.AutoSize = false;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbOpen,
            this.tbbUpload,
            this.tbbSeperator1,
            this.tbbInfo});
            this.toolBar1.ButtonSize = new System.Drawing.Size(16, 16);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(680, 26);
            this.toolBar1.TabIndex = 9;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            this.toolBar1.DoubleClick += new System.EventHandler(this.toolBar1_DoubleClick);
            // 
            // tbbOpen
            // 
            this.tbbOpen.ImageIndex = 0;
            this.tbbOpen.Tag = this.menuItemOeffnen;
            this.tbbOpen.ToolTipText = "Datei öffnen*";
            // 
            // tbbUpload
            // 
            this.tbbUpload.ImageIndex = 4;
            this.tbbUpload.Tag = this.menuItemUpload;
            this.tbbUpload.ToolTipText = "Upload";
            this.tbbUpload.Visible = false;
            // 
            // tbbSeperator1
            // 
            this.tbbSeperator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbInfo
            // 
            this.tbbInfo.ImageIndex = 3;
            this.tbbInfo.Tag = this.menuItemInfo;
            this.tbbInfo.ToolTipText = "Info*";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 542);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Info;
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(187, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(493, 542);
            this.panel2.TabIndex = 13;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageLeer);
            this.tabControl1.Controls.Add(this.tabPageParam);
            this.tabControl1.Controls.Add(this.tabPageParamTable);
            this.tabControl1.Controls.Add(this.tabPagePowerStack);
            this.tabControl1.Controls.Add(this.tabPageControlDevice);
            this.tabControl1.Controls.Add(this.tabPageProjectData);
            this.tabControl1.Controls.Add(this.tabPageShape);
            this.tabControl1.Controls.Add(this.tabPageTypSign);
            this.tabControl1.Controls.Add(this.tabPageScratchPad);
            this.tabControl1.Controls.Add(this.tabPageQuickMenu);
            this.tabControl1.Controls.Add(this.tabPageIPOSVariablesText);
            this.tabControl1.Controls.Add(this.tabPageIPOSInfo);
            this.tabControl1.Controls.Add(this.tabPageCanOpen);
            this.tabControl1.Controls.Add(this.tabPageOverView);
            this.tabControl1.Controls.Add(this.tabPageUnkown);
            this.tabControl1.ItemSize = new System.Drawing.Size(1, 1);
            this.tabControl1.Location = new System.Drawing.Point(-3, -5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(498, 551);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // tabPageLeer
            // 
            this.tabPageLeer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageLeer.Controls.Add(this.labelHinweis);
            this.tabPageLeer.Location = new System.Drawing.Point(4, 5);
            this.tabPageLeer.Name = "tabPageLeer";
            this.tabPageLeer.Size = new System.Drawing.Size(490, 542);
            this.tabPageLeer.TabIndex = 2;
            // 
            // labelHinweis
            // 
            this.labelHinweis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHinweis.Location = new System.Drawing.Point(0, 0);
            this.labelHinweis.Name = "labelHinweis";
            this.labelHinweis.Size = new System.Drawing.Size(486, 538);
            this.labelHinweis.TabIndex = 0;
            this.labelHinweis.Text = "Hinweis";
            this.labelHinweis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageParam
            // 
            this.tabPageParam.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageParam.Location = new System.Drawing.Point(4, 5);
            this.tabPageParam.Name = "tabPageParam";
            this.tabPageParam.Size = new System.Drawing.Size(490, 542);
            this.tabPageParam.TabIndex = 0;
            // 
            // tabPageParamTable
            // 
            this.tabPageParamTable.Location = new System.Drawing.Point(4, 5);
            this.tabPageParamTable.Name = "tabPageParamTable";
            this.tabPageParamTable.Size = new System.Drawing.Size(490, 542);
            this.tabPageParamTable.TabIndex = 4;
            this.tabPageParamTable.Text = "tabPage1";
            // 
            // tabPagePowerStack
            // 
            this.tabPagePowerStack.Location = new System.Drawing.Point(4, 5);
            this.tabPagePowerStack.Name = "tabPagePowerStack";
            this.tabPagePowerStack.Size = new System.Drawing.Size(490, 542);
            this.tabPagePowerStack.TabIndex = 7;
            this.tabPagePowerStack.Text = "tabPagePowerStack";
            // 
            // tabPageControlDevice
            // 
            this.tabPageControlDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageControlDevice.Location = new System.Drawing.Point(4, 5);
            this.tabPageControlDevice.Name = "tabPageControlDevice";
            this.tabPageControlDevice.Size = new System.Drawing.Size(490, 542);
            this.tabPageControlDevice.TabIndex = 6;
            this.tabPageControlDevice.Text = "tabPageControlDevice";
            // 
            // tabPageProjectData
            // 
            this.tabPageProjectData.Location = new System.Drawing.Point(4, 5);
            this.tabPageProjectData.Name = "tabPageProjectData";
            this.tabPageProjectData.Size = new System.Drawing.Size(490, 542);
            this.tabPageProjectData.TabIndex = 8;
            this.tabPageProjectData.Text = "tabPageProjectData";
            // 
            // tabPageShape
            // 
            this.tabPageShape.Location = new System.Drawing.Point(4, 5);
            this.tabPageShape.Name = "tabPageShape";
            this.tabPageShape.Size = new System.Drawing.Size(490, 542);
            this.tabPageShape.TabIndex = 5;
            this.tabPageShape.Text = "tabPage1";
            // 
            // tabPageTypSign
            // 
            this.tabPageTypSign.Location = new System.Drawing.Point(4, 5);
            this.tabPageTypSign.Name = "tabPageTypSign";
            this.tabPageTypSign.Size = new System.Drawing.Size(490, 542);
            this.tabPageTypSign.TabIndex = 9;
            this.tabPageTypSign.Text = "tabPageTypSign";
            // 
            // tabPageScratchPad
            // 
            this.tabPageScratchPad.Location = new System.Drawing.Point(4, 5);
            this.tabPageScratchPad.Name = "tabPageScratchPad";
            this.tabPageScratchPad.Size = new System.Drawing.Size(490, 542);
            this.tabPageScratchPad.TabIndex = 10;
            this.tabPageScratchPad.Text = "tabPageScratchPad";
            // 
            // tabPageQuickMenu
            // 
            this.tabPageQuickMenu.Location = new System.Drawing.Point(4, 5);
            this.tabPageQuickMenu.Name = "tabPageQuickMenu";
            this.tabPageQuickMenu.Size = new System.Drawing.Size(490, 542);
            this.tabPageQuickMenu.TabIndex = 11;
            this.tabPageQuickMenu.Text = "tabPageQuickMenu";
            // 
            // tabPageIPOSVariablesText
            // 
            this.tabPageIPOSVariablesText.Location = new System.Drawing.Point(4, 5);
            this.tabPageIPOSVariablesText.Name = "tabPageIPOSVariablesText";
            this.tabPageIPOSVariablesText.Size = new System.Drawing.Size(490, 542);
            this.tabPageIPOSVariablesText.TabIndex = 12;
            this.tabPageIPOSVariablesText.Text = "tabPageIPOSVariablesText";
            // 
            // tabPageIPOSInfo
            // 
            this.tabPageIPOSInfo.Location = new System.Drawing.Point(4, 5);
            this.tabPageIPOSInfo.Name = "tabPageIPOSInfo";
            this.tabPageIPOSInfo.Size = new System.Drawing.Size(490, 542);
            this.tabPageIPOSInfo.TabIndex = 13;
            this.tabPageIPOSInfo.Text = "tabPageIPOSInfo";
            // 
            // tabPageCanOpen
            // 
            this.tabPageCanOpen.Location = new System.Drawing.Point(4, 5);
            this.tabPageCanOpen.Name = "tabPageCanOpen";
            this.tabPageCanOpen.Size = new System.Drawing.Size(490, 542);
            this.tabPageCanOpen.TabIndex = 14;
            this.tabPageCanOpen.Text = "tabPageCanOpen";
            // 
            // tabPageOverView
            // 
            this.tabPageOverView.BackColor = System.Drawing.SystemColors.Menu;
            this.tabPageOverView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageOverView.Location = new System.Drawing.Point(4, 5);
            this.tabPageOverView.Name = "tabPageOverView";
            this.tabPageOverView.Size = new System.Drawing.Size(490, 542);
            this.tabPageOverView.TabIndex = 3;
            this.tabPageOverView.Text = "tabPage1";
            // 
            // tabPageUnkown
            // 
            this.tabPageUnkown.Location = new System.Drawing.Point(4, 5);
            this.tabPageUnkown.Name = "tabPageUnkown";
            this.tabPageUnkown.Size = new System.Drawing.Size(490, 542);
            this.tabPageUnkown.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(184, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 542);
            this.splitter1.TabIndex = 12;
            this.splitter1.TabStop = false;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size(184, 542);
            this.treeView1.Sorted = true;
            this.treeView1.TabIndex = 11;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // NumberColumn
            // 
            this.NumberColumn.Text = "#";
            // 
            // BezeichnungColumn
            // 
            this.BezeichnungColumn.Text = "Bezeichnung";
            // 
            // IndexColumn
            // 
            this.IndexColumn.Text = "Index";
            // 
            // WertColumn
            // 
            this.WertColumn.Text = "Wert";
            // 
            // EinheitColumn
            // 
            this.EinheitColumn.Text = "Einheit";
            // 
            // labelMotorfuehrung
            // 
            this.labelMotorfuehrung.Location = new System.Drawing.Point(0, 0);
            this.labelMotorfuehrung.Name = "labelMotorfuehrung";
            this.labelMotorfuehrung.Size = new System.Drawing.Size(486, 21);
            this.labelMotorfuehrung.TabIndex = 3;
            this.labelMotorfuehrung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuImage1
            // 
            this.menuImage1.ImageList = this.imageList1;
            // 
            // VDI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(680, 590);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.statusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "VDI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vardata-Interpreter";
            this.Load += new System.EventHandler(this.VDI_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLeer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args) 
        {
            //open vd0 file from TP515 (context menu in VarData-Manager)
            if (args.Length == 1)
                Application.Run(new VDI(args[0]));
            else
                Application.Run(new VDI());
        }

        /// <summary>
        /// add controls for overview to "tabPageOverView" and select inverter class
        /// </summary>
        private bool ShowOverview(VDRawData overviewData, VDRawData eofData)
        {
            //Clear TabPage and Show BorderStyle
            this.tabPageOverView.Controls.Clear();
            this.tabPageOverView.BorderStyle = BorderStyle.Fixed3D;

            // The overview viewer reads the device identification section and the end-of-file
            // section. It also works out the inverter class that the rest of this method depends
            // on.
            VDIOverview Overview = new VDIOverview(overviewData, eofData, language);
            Overview.Parent = this.tabPageOverView;
            Overview.Dock = System.Windows.Forms.DockStyle.Fill;

            // This assignment and the switch below are the only places where the inverter class
            // and description file for the current file are set. ShowParameters, ShowParamTables
            // and ShowQuickMenu rely on them.
            inverterClass = Overview.Inverter;

            //select xml file
            switch (inverterClass)
            {
                // Class-to-file mapping: MovidriveB uses the MDXB file, MovidriveA uses MDXA, Movitrac07
                // uses MC07, Movitrac07B uses MC07B, and Moviaxis uses MX.
                case InverterClass.MovidriveB:
                    xmlFile = MDXBXmlFile;
                    break;
                case InverterClass.Movitrac07:
                    xmlFile = MC07XmlFile;
                    break;
                case InverterClass.MovidriveA: 
                    xmlFile = MDXAXmlFile;
                    break;                
                case InverterClass.Moviaxis:
                    xmlFile = MXXmlFile;
                    break;
                case InverterClass.Movitrac07B:
                    xmlFile = this.MC07BXmlFile;
                    break;
                default:
                    // Any class not listed, including ones added to InverterClass later, gets the
                    // dummy file with its empty path.
                    xmlFile = this.DummyXmlFile;
                    break;              
            }

            // Always returns true. Only the "Projektdaten" case in treeView1_AfterSelect looks at
            // a Show method's result, and this method is not that case.
            return true;
        }
        
        /// <summary>
        /// add controls for parameter to "tabPageParam"
        /// </summary>
        private bool ShowParameters(ArrayList vdRawDataArrayParam)
        {
            //Clear TabPage and Show BorderStyle
            this.tabPageParam.Controls.Clear();
            this.tabPageParam.BorderStyle = BorderStyle.Fixed3D;

            // Only Moviaxis and Movitrac07B count as b100 devices. Every other class,
            // including unknown ones, passes false.
            bool b100Device;
            if (    inverterClass == InverterClass.Moviaxis
                 || inverterClass == InverterClass.Movitrac07B) {
                b100Device = true;
            }
            else {
                b100Device = false;
            }
                      
            // The viewer receives the raw parameter list, the description file chosen when the
            // overview was built, and the b100 flag decided above from the same inverter class.
            VDIParameter parameter = new VDIParameter(vdRawDataArrayParam, xmlFile, language, b100Device);
            parameter.Parent = this.tabPageParam;
            parameter.Dock = System.Windows.Forms.DockStyle.Fill;
            
            return true;
        }
        
        /// <summary>
        /// add controls for parameter's tables to "tabPageParam"
        /// </summary>
        private bool ShowParamTables(ArrayList vdRawDataArrayParamTables)
        {
            VDIParamTables.DisAssemClass disAssemClass;
            
            // Only MovidriveB gets the class B disassembly. Every other class, including unrecognised ones,
            // falls back to class A.
            switch (inverterClass)
            {
                case InverterClass.MovidriveB:
                    disAssemClass = VDIParamTables.DisAssemClass.ClassB;
                    break;
                default:
                    disAssemClass = VDIParamTables.DisAssemClass.ClassA;
                    break;
            }
            //Clear TabPage and Show BorderStyle
            this.tabPageParamTable.Controls.Clear();
            this.tabPageParamTable.BorderStyle = BorderStyle.Fixed3D;
            
            // The disassembly class chosen above goes to the table viewer together with the raw
            // table list.
            VDIParamTables paramTables = new VDIParamTables(vdRawDataArrayParamTables, language, disAssemClass);
            paramTables.Parent = this.tabPageParamTable;
            paramTables.Dock = System.Windows.Forms.DockStyle.Fill;
            
            return true;
        }

        /// <summary>
        /// add controls for raw hex data "tabPagePowerStack"
        /// </summary>
        private bool ShowLeistungsteil(VDRawData vdRawData)
        {
            //Clear TabPage and Show BorderStyle
            this.tabPagePowerStack.Controls.Clear();
            this.tabPagePowerStack.BorderStyle = BorderStyle.Fixed3D;

            // The power stack, control head and scratch pad pages all use VDIRawData with false as
            // the second argument, so they show their sections in the same way.
            VDIRawData rawData = new VDIRawData(vdRawData, false, language);
            rawData.Parent = this.tabPagePowerStack;
            rawData.Dock = DockStyle.Fill;

            return true;
        }

        /// <summary>
        /// add controls for raw hex data "tabPageControlDevice"
        /// </summary>
        private bool ShowSteuerkopf(VDRawData vdRawData)
        {
            //Clear TabPage and Show BorderStyle
            this.tabPageControlDevice.Controls.Clear();
            this.tabPageControlDevice.BorderStyle = BorderStyle.Fixed3D;

            VDIRawData rawData = new VDIRawData(vdRawData, false, language);
            rawData.Parent = this.tabPageControlDevice;
            rawData.Dock = DockStyle.Fill;

            return true;
        }

       /// <summary>
        /// add controls for general project data to "tabPagProjectData"
        /// </summary>
        private bool ShowProjectData(VDRawData vdRawData)
        {
            //Clear TabPage and Show BorderStyle
            this.tabPageProjectData.Controls.Clear();
            this.tabPageProjectData.BorderStyle = BorderStyle.Fixed3D;

            // The project data section goes to its own viewer. ShowProjectData always returns
            // true, which is the value the "Projektdaten" case tests before setting its flag.
            VDIProjectData projectData = new VDIProjectData(vdRawData, language);
            projectData.Parent = this.tabPageProjectData;
            projectData.Dock = DockStyle.Fill;

            return true;
        }
        
        /// <summary>
        /// add controls for shapes to "tabPageShape"
        /// </summary>
        private bool ShowShapes(ArrayList vdRawDataArrayShapes)
        {
            //Clear TabPage and Show BorderStyle
            this.tabPageShape.Controls.Clear();
            this.tabPageShape.BorderStyle = BorderStyle.Fixed3D;

            // Shapes arrive as a list of raw sections, like parameters and tables, not as a single
            // section.
            VDIShapes Shapes = new VDIShapes(vdRawDataArrayShapes, language);
            Shapes.Parent = this.tabPageShape;
            Shapes.Dock = DockStyle.Fill;

            return true;
        }

       /// <summary>
        /// add controls for model plate to "tabPagTypsign"
        /// </summary>
        private bool ShowTypSign(VDRawData vdRawData)
        {
            this.tabPageTypSign.Controls.Clear();
            this.tabPageTypSign.BorderStyle = BorderStyle.Fixed3D;

            // The type plate section goes to a dedicated viewer, with no device-specific input.
            VDITypSign typSign = new VDITypSign(vdRawData,this.language);
            typSign.Parent = this.tabPageTypSign;
            typSign.Dock = DockStyle.Fill;
            
            return true;
        }

        /// <summary>
        /// add controls for raw hex data "tabPageScratchPad"
        /// </summary>
        private bool ShowScratchPad(VDRawData vdRawData)
        {
            this.tabPageScratchPad.Controls.Clear();
            this.tabPageScratchPad.BorderStyle = BorderStyle.Fixed3D;

            // Same raw view as the power stack and control head pages, here for the scratch pad
            // section.
            VDIRawData rawData = new VDIRawData(vdRawData,false,this.language);
            rawData.Parent = this.tabPageScratchPad;
            rawData.Dock = DockStyle.Fill;

            
            return true;
        }

        /// <summary>
        /// add controls for quick menu to "tabPageQuickMenu"
        /// </summary>
        private bool ShowQuickMenu(VDRawData vdRawData)
        {
            this.tabPageQuickMenu.Controls.Clear();
            this.tabPageQuickMenu.BorderStyle = BorderStyle.Fixed3D;

            // The quick menu viewer also reads xmlFile, so its content depends on which
            // description file ShowOverview chose for this file.
            VDIQuickMenu quickMenu = new VDIQuickMenu(vdRawData,this.xmlFile,this.language);
            quickMenu.Parent = this.tabPageQuickMenu;
            quickMenu.Dock = DockStyle.Fill;

            return true;
        }
        
        /// <summary>
        /// add controls for IPOS menu to "tabPageIPOSText"
        /// </summary>
        private bool ShowIPOSVariablesText(VDRawData vdRawData)
        {
            this.tabPageIPOSVariablesText.Controls.Clear();
            this.tabPageIPOSVariablesText.BorderStyle = BorderStyle.Fixed3D;

            // The IPOS variable text section goes to its own viewer, with no device-specific
            // input.
            VDIIposVariables iposVariables = new VDIIposVariables(vdRawData,this.language);
            iposVariables.Parent = this.tabPageIPOSVariablesText;
            iposVariables.Dock = DockStyle.Fill;

            return true;
        }

        /// <summary>
        /// add controls for IPOS info region to "tabPageIPOSInfo"
        /// </summary>
        private bool ShowIPOSInfo(VDRawData vdRawData)
        {
            this.tabPageIPOSInfo.Controls.Clear();
            this.tabPageIPOSInfo.BorderStyle = BorderStyle.Fixed3D;

            // The IPOS info region goes to its own viewer, with no device-specific input.
            VDIIposInfo iposInfo = new VDIIposInfo(vdRawData,this.language);
            iposInfo.Parent = this.tabPageIPOSInfo;
            iposInfo.Dock = DockStyle.Fill;

            return true;
        }

       /// <summary>
        /// add controls for CANopen data to "tabPageCanOpen"
        /// </summary>
        private bool ShowCanOpen(VDRawData vdRawData)
        {
            this.tabPageCanOpen.Controls.Clear();
            this.tabPageCanOpen.BorderStyle = BorderStyle.Fixed3D;

            // The CANopen section goes to its own viewer, with no device-specific input.
            VDICanOpen iposInfo = new VDICanOpen(vdRawData, this.language);
            iposInfo.Parent = this.tabPageCanOpen;
            iposInfo.Dock = DockStyle.Fill;

            return true;
        }

        /// <summary>
        /// add controls for unkown data to "tabPageUnkown"
        /// </summary>
        private bool ShowUnkownData(ArrayList vdRawDataArrayUnkown)
        {
            //Clear TabPage and Show BorderStyle
            this.tabPageUnkown.Controls.Clear();
            this.tabPageUnkown.BorderStyle = BorderStyle.Fixed3D;

            // The list of sections that the parser put under unknown data is shown together on one
            // page.
            VDIUnkownData unknown = new VDIUnkownData(vdRawDataArrayUnkown, language);
            unknown.Parent = tabPageUnkown;
            unknown.Dock = System.Windows.Forms.DockStyle.Fill;

            return true;
        }

        /// <summary>
        /// show dialog to open a VarData file and call function to show raw data in controls
        /// </summary>
        private void menuItemOeffnen_Click(object sender, System.EventArgs e)
        {
            string fileName;

            C_bFileOK = false;


            // The dialog's return value is not used. The FileOk flag decides whether a file was
            // chosen.
            openFileDialog1.ShowDialog();

            // Example: if the user cancels, FileOk is never raised, so C_bFileOK stays false,
            // fileName becomes "", and the method returns without touching the current file.
            if (C_bFileOK)                             
                fileName = openFileDialog1.FileName; 
            else
                fileName = "";

           
            if (fileName == "")
                return;

            OpenVDFile(fileName);
        }
        
        /// <summary>
        /// control toolbar and menu click events
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // tbbOpen, tbbUpload and tbbInfo carry their matching menu item as Tag, so
            // PerformClick runs the same handler as the menu. The separator has no Tag and is
            // skipped.
            if (e.Button.Tag != null)
            {
                ((MenuItem)(e.Button.Tag)).PerformClick();
            }
        }

        /// <summary>
        /// control display functions for tree node selection
        /// </summary>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            string        nodeName;
            
            // The dispatch goes by node text. The texts MyTree gives its nodes must match these
            // German literals exactly, or the node falls through to the default hint.
            nodeName = treeView1.SelectedNode.Text;

          
            switch(nodeName)
            {
                // "VarData" and "Inhalt" are grouping nodes. They show only a hint on the blank
                // page, and the status bar is cleared because TAB_BLAMK has no status text.
                case "VarData":
                    labelHinweis.Text = "Bitte wählen Sie einen Informationsknoten aus!";
                    tabControl1.SelectedIndex = TAB_BLAMK;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Inhalt":
                    labelHinweis.Text = "Bitte wählen Sie einen Inhaltsknoten aus!";
                    tabControl1.SelectedIndex = TAB_BLAMK;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Parameter":
                    // Build the page once per file, mark it, then switch to it. Every section case
                    // below follows this same pattern with its own flag and TAB_* index.
                    if (!this.ParamlistExist)
                    {
                        this.ShowParameters(this.VDData.FileContent.DeviceParam);
                        this.ParamlistExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_PARAM;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Parametertabellen":
                    if (!this.ParamTabsExist)
                    {
                        this.ShowParamTables(this.VDData.FileContent.ParamTables);
                        this.ParamTabsExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_PARAM_TAB;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "EEPROM Leistungsteil":
                    if (!this.PowerStackExist)
                    {
                        this.ShowLeistungsteil(this.VDData.FileContent.PowerStack);
                        this.PowerStackExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_POWER_STACK;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "EEPROM Steuerkopf":
                    if (!this.ControlDeviceExist)
                    {
                        this.ShowSteuerkopf(this.VDData.FileContent.ControlDevice);
                        this.ControlDeviceExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_CONTROL_DEVICE;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Projektdaten":
                    // Unlike the other cases, the flag here depends on the Show method's result.
                    // If it returned false, the page would be rebuilt on the next selection.
                    if (!this.ProjectDataExist)
                        if (this.ShowProjectData(this.VDData.FileContent.ProjectData))
                            this.ProjectDataExist = true;
                            

                    tabControl1.SelectedIndex = TAB_PROJECT_DATA;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Kurven":
                    if (!this.ShapesExist)
                    {
                        this.ShowShapes(this.VDData.FileContent.Shapes);
                        this.ShapesExist = true;
                    }
                    
                    tabControl1.SelectedIndex = TAB_SHAPE;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Typenschild":
                    if (!this.TypSignExist)
                    {
                        this.ShowTypSign(this.VDData.FileContent.TypSignData);
                        this.TypSignExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_TYP_SIGN;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Scratch Pad":
                    if (!this.ScratchPadExist)
                    {
                        this.ShowScratchPad(this.VDData.FileContent.ScratchPad);
                        this.ScratchPadExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_SCRATCH_PAD;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Kurzmenü Handbediengerät":
                    if (!this.QuickMenuExist)
                    {
                        this.ShowQuickMenu(this.VDData.FileContent.QuickMenu);
                        this.QuickMenuExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_QUICK_MENU;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "IPOS-Variablentexte":
                    if (!this.IPOSVariablesExist)
                    {
                        this.ShowIPOSVariablesText(this.VDData.FileContent.TextIPOSVariables);
                        this.IPOSVariablesExist = true;
                    }
                    tabControl1.SelectedIndex = TAB_IPOS_VARIABLES_TEXT;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "IPOS-Infobereich":
                    if (!this.IPOSInfoExist)
                    {
                        this.ShowIPOSInfo(this.VDData.FileContent.IPOSInfoRegion);
                        this.IPOSInfoExist = true;
                    }
                    tabControl1.SelectedIndex = TAB_IPOS_INFO;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "CanOpen-Daten":
                    if (!this.CanOpenExist)
                    {
                        this.ShowCanOpen(this.VDData.FileContent.CANOpenData);
                        this.CanOpenExist = true;
                    }
                    tabControl1.SelectedIndex = TAB_CAN_OPEN;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Übersicht":
                    if (!this.OverviewExist)
                    {
                        // The overview is built from two sections, device identification and
                        // end-of-file. Building it also fixes the inverter class and description
                        // file for the parameter, parameter-table and quick-menu pages.
                        this.ShowOverview(this.VDData.FileContent.DeviceIdent, this.VDData.FileContent.EOF);
                        this.OverviewExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_OVERVIEW;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                case "Unbekannte Daten":
                    if (!this.UnkownDataExist)
                    {
                        this.ShowUnkownData(this.VDData.FileContent.UnkownData);
                        this.UnkownDataExist = true;
                    }

                    tabControl1.SelectedIndex = TAB_UNKOWN_DATA;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
                default:
                    // Reached for any node text not listed above. The message is shown on the
                    // blank page and the status bar is cleared.
                    labelHinweis.Text = "Dieser Knoten kann leider nicht ausgewertet werden.\nBitte wählen Sie einen anderen Knoten aus!";
                    tabControl1.SelectedIndex = TAB_BLAMK;
                    SetStatusBarTexts(this.tabControl1.SelectedIndex);
                    break;
            }

        }

        /// <summary>
        /// get Application path and create all xml file classes
        /// </summary>
        private void VDI_Load(object sender, System.EventArgs e)
        {
            string applicationPath;
            string systemPath;
            string xmlMC07Path;
            string xmlMDXAPath;
            string xmlMDXBPath;
            string xmlMxPath;
            string xmlMC07BPath;

            string xmlMC07File = "SEWMC07.xml";
            string xmlMDXAFile = "SEWMDXA.xml";
            string xmlMDXBFile = "SEWMDXB.xml";
            string xmlMxFile   = "SEWMX.xml";
            string xmlMC07BFile   = "SEWMC07B.xml";

            // Full path of the running executable, file name included.
            applicationPath = System.Windows.Forms.Application.ExecutablePath;
            // Keeps the path up to and including the last directory separator (a backslash on Windows).
            // For example, "C:\\Tools\\vdi.exe" becomes "C:\\Tools\\", so file names can be appended directly.
            applicationPath = applicationPath.Substring(0,applicationPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);

            C_sApplicationPath = applicationPath;
            
            // Second place each description file is looked for, relative to the application
            // folder.
            systemPath = "System\\";
            xmlMC07Path = applicationPath + xmlMC07File;
            xmlMDXAPath = applicationPath + xmlMDXAFile;
            xmlMDXBPath = applicationPath + xmlMDXBFile;
            xmlMxPath = applicationPath + xmlMxFile;
            xmlMC07BPath = applicationPath + xmlMC07BFile;

            this.labelHinweis.Text = "";
            this.statusBar1.Text = "";

            //load language texts
            this.LoadTexts();
            // LoadTexts as shown always leaves this field at 0.
            if (this.C_nLanguageError == 1)
                this.Close();

            // Each of the five description files is resolved on its own: first the application
            // folder, then its System subfolder, and if neither has it, an empty path and a
            // warning. Example: "C:\\Tools\\SEWMC07.xml" is missing but
            // "C:\\Tools\\System\\SEWMC07.xml" exists, so the second path is used.
            if (!System.IO.File.Exists(xmlMC07Path))
            {
                xmlMC07Path = applicationPath + systemPath + xmlMC07File;
                if (!System.IO.File.Exists(xmlMC07Path))
                {                    
                    // An empty path is handed on to IxsatoMoviDriveXmlFile just as for
                    // DummyXmlFile, and the warning tells the user that parameter names will be
                    // missing for this device family.
                    xmlMC07Path = "";
                    MessageBox.Show(this, "Die Parameter (MC07) können nicht mit Bezeichnung angezeigt werden, da die Datei '" 
                        + xmlMC07File + "' fehlt!",
                        "Achtung",
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
            }

            if (!System.IO.File.Exists(xmlMDXAPath))
            {
                xmlMDXAPath = applicationPath + systemPath + xmlMDXAFile;
                if (!System.IO.File.Exists(xmlMDXAPath))
                {
                    xmlMDXAPath = "";
                    MessageBox.Show(this, "Die Parameter (MDXA) können nicht mit Bezeichnung angezeigt werden, da die Datei '" 
                        + xmlMDXAFile + "' fehlt!",
                        "Achtung",
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
            }
            
            if (!System.IO.File.Exists(xmlMDXBPath))
            {
                xmlMDXBPath = applicationPath + systemPath + xmlMDXBFile;
                if (!System.IO.File.Exists(xmlMDXBPath))
                {
                    xmlMDXBPath = "";
                    MessageBox.Show(this, "Die Parameter (MDXB) können nicht mit Bezeichnung angezeigt werden, da die Datei '" 
                        + xmlMDXBFile + "' fehlt!",
                        "Achtung",
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
            }
            
            if (!System.IO.File.Exists(xmlMxPath))
            {
                xmlMxPath = applicationPath + systemPath + xmlMxFile;
                if (!System.IO.File.Exists(xmlMxPath))
                {
                    xmlMxPath = "";
                    MessageBox.Show(this, "Die Parameter (MX) können nicht mit Bezeichnung angezeigt werden, da die Datei '" 
                        + xmlMxFile + "' fehlt!",
                        "Achtung",
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
            }

            if (!System.IO.File.Exists(xmlMC07BPath))
            {
                xmlMC07BPath = applicationPath + systemPath + xmlMC07BFile;
                if (!System.IO.File.Exists(xmlMC07BPath))
                {
                    xmlMC07BPath = "";
                    MessageBox.Show(this, "Die Parameter (MC07B) können nicht mit Bezeichnung angezeigt werden, da die Datei '" 
                        + xmlMC07BFile + "' fehlt!",
                        "Achtung",
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
            }

            // All five instances are created on every start, even when their path ended up empty.
            // They must exist before OpenVDFile runs, because building the overview assigns one of
            // them to xmlFile.
            this.MC07XmlFile = new IxsatoMoviDriveXmlFile(xmlMC07Path,IxsatoMoviDriveXmlFile.Device.MC07);
            this.MDXAXmlFile = new IxsatoMoviDriveXmlFile(xmlMDXAPath,IxsatoMoviDriveXmlFile.Device.MDX_A);
            this.MDXBXmlFile = new IxsatoMoviDriveXmlFile(xmlMDXBPath,IxsatoMoviDriveXmlFile.Device.MDX_B);            
            this.MXXmlFile   = new IxsatoMoviDriveXmlFile(xmlMxPath,  IxsatoMoviDriveXmlFile.Device.MoviAxis);
            this.MC07BXmlFile = new IxsatoMoviDriveXmlFile(xmlMC07BPath,IxsatoMoviDriveXmlFile.Device.MC07B);
            // The fallback description file has an empty path and uses the MDX_A device type.
            this.DummyXmlFile = new IxsatoMoviDriveXmlFile("",IxsatoMoviDriveXmlFile.Device.MDX_A);

            //open vd0 file from TP515 (context menu in VarData-Manager)
            if (C_sVD0File != "NO_AUTOSTART")
            {
                // A start-up path that does not exist is reported, and the window stays open with
                // nothing loaded.
                if (!System.IO.File.Exists(C_sVD0File)) 
                {
						MessageBox.Show(this, "Datei existiert nicht!","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,
							MessageBoxDefaultButton.Button1);
						return;
					}
					// Opening here, after the description files have been created, keeps the same
					// order as an open from the menu.
					OpenVDFile(C_sVD0File);
            }
        }
        
        /// <summary>
        /// set message in statusbar, depending of selected tab
        /// </summary>
        private bool SetStatusBarTexts(int nTabIndex)
        {
            // Maps a page index to its status text. TAB_BLAMK and any index outside 1 to 14 clear
            // the status bar. Always returns true.
            switch(nTabIndex)
            {                
                case TAB_PARAM:
                    this.statusBar1.Text = "Parameter";
                    break;
                case TAB_PARAM_TAB:
                    this.statusBar1.Text = "Parametertabellen";
                    break;
                case TAB_POWER_STACK:
                    this.statusBar1.Text = "Leistungsteil";
                    break;
                case TAB_CONTROL_DEVICE:
                    this.statusBar1.Text = "Steuerkopf";
                    break;
                case TAB_PROJECT_DATA:
                    this.statusBar1.Text = "Projektdaten";
                    break;
                case TAB_SHAPE:
                    this.statusBar1.Text = "Kurven";
                    break;
                case TAB_TYP_SIGN:
                    this.statusBar1.Text = "Typenschild";
                    break;
                case TAB_SCRATCH_PAD:
                    this.statusBar1.Text = "Scratch Pad";
                    break;
                case TAB_QUICK_MENU:
                    this.statusBar1.Text = "Kurzmenü des Handbediengerätes";
                    break;
                case TAB_IPOS_VARIABLES_TEXT:
                    this.statusBar1.Text = "Bezeichnungen (Text) der IPOS-Variablen";
                    break;
                case TAB_IPOS_INFO:
                    this.statusBar1.Text = "Info-Bereich für IPOS";
                    break;
                case TAB_CAN_OPEN:
                    this.statusBar1.Text = "CanOpen-Daten";
                    break;
                case TAB_OVERVIEW:
                    this.statusBar1.Text = "Übersicht";
                    break;
                case TAB_UNKOWN_DATA:
                    this.statusBar1.Text = "Unbekannte Daten";
                    break;
                default:
                    this.statusBar1.Text = "";
                    break;
            }
            return true;
        }

        /// <summary>
        /// close programm button click
        /// </summary>
        private void menuItemBeenden_Click(object sender, System.EventArgs e)
        {
            // Closing the main form ends Application.Run in Main and with it the program.
            Close();
        }



        /// <summary>
        /// set tab and node status
        /// </summary>
        private bool SetTabStatus()
        {            
            // All fourteen flags are cleared, so every page is built again from the newly parsed
            // data on its first selection.
            ParamlistExist = false;
            ParamTabsExist = false;
            PowerStackExist = false;
            ControlDeviceExist = false;
            ProjectDataExist = false;
            ShapesExist = false;
            TypSignExist = false;
            ScratchPadExist = false;
            QuickMenuExist = false;
            IPOSVariablesExist = false;
            IPOSInfoExist = false;
            CanOpenExist = false;
            OverviewExist = false;
            UnkownDataExist = false;

            return true;

        }
 
        /// <summary>
        /// open vd0 File and add all nodes to "treeView1"
        /// </summary>
        private bool OpenVDFile(string sFileName)
        {
            
            int retVal;


            //CRC
            if (CRC16.CheckCRC16( sFileName) != 0)
            {
                DialogResult result;
                // The message box has only an OK button. If Shift is held when it is dismissed,
                // the condition below fails and loading continues despite the checksum mismatch.
                // Otherwise the method returns false and nothing changes.
                result = MessageBox.Show(this, "CRC-Checksumme der VarData-Datei ist fehlerhaft!","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,
                    MessageBoxDefaultButton.Button1);

                if ((result == DialogResult.OK) && (Control.ModifierKeys != Keys.Shift))
                    return false;
            }

            // The text "ONLINE" is not recorded as a path. Online data goes through the ArrayList
            // overload, which sets that marker itself.
            if (sFileName != "ONLINE")
                C_sVD0File = sFileName;

            // A fresh container is filled for every open, so nothing carries over from the
            // previous file. It replaces the shown data only when the file has been read.
            XMLData parsedData = new XMLData();

            // A nonzero header check result ends the method before parsing, so VDData, the tree
            // and the pages stay as they were.
            if (VDParse.CheckVDHeader( sFileName) != 0)
                return false;

            // The parser fills the fresh container through the ref parameter. Any nonzero result
            // counts as failure.
            retVal = VDParse.ParseVDFile(sFileName, ref parsedData);
            if (retVal != 0)
                return false;
            VDData = parsedData;

            // The old nodes are removed before MyTree adds the nodes for the new data to the same
            // TreeView.
            treeView1.Nodes.Clear();

		
            
			TreeContent = new MyTree(this.VDData, this.treeView1);

            // The flags are cleared after VDData has been replaced and the tree rebuilt, and
            // before a node is selected. A page built from then on therefore uses the new data.
            SetTabStatus();
            
            // The overview node is the one requested. ShowOverview is where the inverter class and
            // description file for the new file get set.
            TreeContent.SelectNode("Übersicht");
            
            // The hex view stays disabled in the designer until the first file has loaded
            // successfully.
            menuItemHexFormat.Enabled=true;
            

            // The title shows the text after the last backslash. Example: "C:\\Data\\drive.vd0"
            // becomes "drive.vd0  -  Vardata-Interpreter". A name without a backslash gives
            // LastIndexOf -1, so the whole name is kept.
            this.Text = sFileName.Substring(sFileName.LastIndexOf("\\")+1) + "  -  Vardata-Interpreter";

            return true;
        }
        
        /// <summary>
        /// open vd0 File (loaded from MDX Device) and add all nodes to "treeView1"
        /// </summary>
        private bool OpenVDFile(ArrayList OnlineData)
        {
            // The marker and the title are set before parsing, so they change even when the parse
            // fails.
            C_sVD0File = "ONLINE";
            this.Text = C_sVD0File  + "  -  Vardata-Interpreter";

            XMLData parsedData = new XMLData();
             
            // A nonzero result aborts, leaving the tree and its data unchanged.
            int retVal = VDParse.ParseVDArray(OnlineData, ref parsedData, false);
            if (retVal != 0)
                return false;
            VDData = parsedData;

            // From here on the steps match the file overload: rebuild the tree, clear the page
            // flags, select the overview node and enable the hex view.
            treeView1.Nodes.Clear();
            
            TreeContent = new MyTree(this.VDData, this.treeView1);

            SetTabStatus();
            
            TreeContent.SelectNode("Übersicht");

            menuItemHexFormat.Enabled=true;

            return true;
        }

        /// <summary>
        /// show "about" Dialog
        /// </summary>
        private void menuItemInfo_Click(object sender, System.EventArgs e)
        {
            // Shown modally over whichever form is active, then disposed at once, because a form
            // shown with ShowDialog is not disposed when it closes.
            AboutForm DlgAbout = new AboutForm();

            DlgAbout.ShowDialog(Form.ActiveForm);
            DlgAbout.Dispose();
        }

        /// <summary>
        /// load gui texts
        /// </summary>
        private int LoadTexts()
        {
            // The designer texts end in "*". These assignments replace them with the final German
            // texts, and the error field is reset and returned unchanged.
            this.C_nLanguageError = 0;

            menuItemDatei.Text = "Datei";
            menuItemOeffnen.Text = "Öffnen";
            menuItemSperator1.Text = "-";
            menuItemBeenden.Text = "Beenden";
            menuItemExtras.Text = "Extras";
            menuItemHexFormat.Text = "Datei im Hex-Format anzeigen";
            menuItemSprache.Text = "Sprache/Language/Langage";
            menuItemDeutsch.Text = "Deutsch";
            menuItemEnglisch.Text = "English";
            menuItemFranzoesisch.Text = "Francais";
            menuItemFragezeichen.Text = "?";
            menuItemInfo.Text = "Info";
            
            tbbOpen.ToolTipText = "Datei öffnen";
            tbbInfo.ToolTipText = "Info";                      

            return this.C_nLanguageError;
        }

        /// <summary>
        /// show hex data dialog
        /// </summary>
        private void menuItemHexFormat_Click(object sender, System.EventArgs e)
        {
            // VDData is null until the first successful load, so before that the menu item does
            // nothing even if it is enabled.
            if (VDData != null)
            {
                // The dump dialog receives the file's raw content as kept by the parser, together
                // with a fixed caption.
                vd0Dump Hex = new vd0Dump(VDData.HexFile, "Vardata-Datei im Hex-Format");
                Hex.ShowDialog(Form.ActiveForm);
                Hex.Dispose();
            }
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // FileOk is raised only when the user confirms a file, not on cancel, which is what
            // menuItemOeffnen_Click relies on.
            C_bFileOK = true;
        }

        /// <summary>
        /// get file extension 
        /// </summary>
        private string GetFileExtension(string sFileName)
        {
            string sFileExtension;
            // Returns the last three characters, for example "drive.vd0" gives "vd0". A name
            // shorter than three characters makes Substring throw ArgumentOutOfRangeException.
            sFileExtension = sFileName.Substring(sFileName.Length-3);
            return sFileExtension;
        }

        /// <summary>
        /// upload vardata file from memory module
        /// </summary>
        private void menuItemUpload_Click(object sender, System.EventArgs e)
        {
            DialogResult DlgResult;

            // The dialog is given the application folder. Its file name is copied into C_sVD0File
            // whatever the result, but the file is opened only when the dialog returns OK.
            UploadForm uploadForm = new UploadForm(this.C_sApplicationPath);
            DlgResult = uploadForm.ShowDialog(Form.ActiveForm);

            this.C_sVD0File = uploadForm.GetFileName();
            uploadForm.Dispose();
            if (DlgResult == DialogResult.OK)
            {
                OpenVDFile(C_sVD0File);
            }
        }

        private void toolBar1_DoubleClick(object sender, System.EventArgs e)
        {
            bool visible;

            // The upload button and menu item both start hidden. A double-click on the toolbar
            // with Shift held toggles them together, using the button's current state. Without
            // Shift, a double-click changes nothing.
            visible = !this.tbbUpload.Visible;
            if (Control.ModifierKeys == Keys.Shift)
            {
                this.tbbUpload.Visible = visible;
                this.menuItemUpload.Visible = visible;
            }            
        }


    }
}
