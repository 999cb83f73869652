/*
 * Builds an add-in executable through a wizard of general settings, a file tree and a registry
 * tree, and turns into a plain install/uninstall dialog when the running executable itself carries
 * add-in data. Form1_Load chooses the mode. In wizard mode it either builds the add-in straight
 * from a config file or shows the Start page. Next calls CheckTabPage to check the current page
 * and prepare the next one, and MyRefreshForm then sets the navigation buttons. Each tree node
 * carries a FileSystemTag2 or RegistryTag2 that the context menus edit and the list views are
 * rebuilt from. On the Create page the tags are gathered in pre-order into AddInData2 for
 * AddIn.CreateAddIn, and every outcome is reported in the static errorCode.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.IO;
using DranoNor.Properties;

namespace DranoNor
{
	/// <summary>
	/// Zusammenfassung für Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tab indices follow the order in which the pages are added to tabControl1; CheckTabPage
		/// and MyRefreshForm switch on these values.
		/// </summary>
		private const int TpStart = 0;
		private const int TpAllgemein = 1;
		private const int TpDateien = 2;
		private const int TpRegistry = 3;
		private const int TpCreate = 4;
		private const int TpDoAddIn = 5;
		/// <summary>
		/// Image indices must match the SetKeyName order of imageList1, from 0 for MYCOMP.ICO to 10
		/// for TRASH01.ICO.
		/// </summary>
		private const int imageHardDisk = 0;
		private const int imageClosedFolder = 1;
		private const int imageOpenFolder = 2;
		private const int imageMinus = 3;
		private const int imagePlus = 4;
		private const int imageDelete = 5;
		private const int imageRegistry = 6;
		private const int imageRegBinary = 7;
		private const int imageRegString = 8;
		private const int imageInfo = 9;
        private const int imageTrash = 10;
        /// <summary>
        /// Signature of PerformAutoStartEvent. Form1_Load queues that event with BeginInvoke, and
        /// Form1_PerformAutoStartEvent handles it by clicking Start.
        /// </summary>
        public delegate void PerformAutoStartEventHandler();
		/// <summary>
		/// Start modes passed from the command-line constructor. SetAutoStart maps them to
		/// Tools.ShowMessageBoxOption, and Form1_Load hides the window for ASShowErrors and
		/// ASShowNothing.
		/// </summary>
		public const int ASNoAutoStart = 0;
		public const int ASShowAll = 1;
		public const int ASShowErrors = 2;
		public const int ASShowNothing = 3;
        /// <summary>
        /// Holds the six pages in the order of the Tp constants. Form1_Load moves it up by the
        /// header height, so a page changes only when SelectedIndex is set in code.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageStart;
		private System.Windows.Forms.RadioButton radioButtonExist;
		private System.Windows.Forms.RadioButton radioButtonNew;
		private System.Windows.Forms.TabPage tabPageAllg;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox cbPachtyp;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox tbVers4;
		private System.Windows.Forms.TextBox tbVers3;
		private System.Windows.Forms.TextBox tbVers1;
		private System.Windows.Forms.TextBox tbKomm;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabPage tabPageDateien;
		private System.Windows.Forms.ListView listViewFiles;
		private System.Windows.Forms.ColumnHeader colHeaderFileName;
		private System.Windows.Forms.ColumnHeader colHeaderSource;
		private System.Windows.Forms.Splitter splitterFiles;
		private System.Windows.Forms.TreeView treeViewFiles;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label labelFileSetup;
		private System.Windows.Forms.TabPage tabPageRegistry;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ListView listViewReg;
		private System.Windows.Forms.ColumnHeader colHeaderName;
		private System.Windows.Forms.ColumnHeader colHeaderTyp;
		private System.Windows.Forms.ColumnHeader colHeaderValue;
		private System.Windows.Forms.Splitter splitterReg;
		private System.Windows.Forms.TreeView treeViewReg;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label labelRegistrySetup;
		private System.Windows.Forms.TabPage tabPageCreate;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button buttonAddInName;
		private System.Windows.Forms.TextBox tbAddInName;
		private System.Windows.Forms.TabPage tabPageDoAddIn;
		private System.Windows.Forms.Panel panelNavigate;
		private System.Windows.Forms.Button buttonForward;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.OpenFileDialog openFileDialogLoadAddIn;
		private System.Windows.Forms.SaveFileDialog saveFileDialogSaveAddIn;
		private System.Windows.Forms.OpenFileDialog openFileDialogFileSetup;
		private System.Windows.Forms.TextBox tbVers2;
		private System.Windows.Forms.Panel panelDoAddIn;
		private System.Windows.Forms.Button buttonStartSetup;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox tbProjektName;
		private System.Windows.Forms.Button buttonProjektName;
        private System.Windows.Forms.Label labelInfo;
		/// <summary>
		/// Shared by both trees and both list views. The image constants above are indices into it,
		/// and the list views also use it as their state image list for the trash mark.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label labelInfo2;
		private System.Windows.Forms.RadioButton radioButtonInstall;
		private System.Windows.Forms.RadioButton radioButtonUninstall;
        private SeparatorPanel separatorPanel1;
        private SeparatorPanel separatorPanel2;
        private SeparatorPanel separatorPanel3;
        private FolderBrowserDialog folderBrowserFileSetup;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Raised only through BeginInvoke in Form1_Load, in installer mode with an automatic
		/// start. Form1_Load subscribes Form1_PerformAutoStartEvent to it.
		/// </summary>
		public event PerformAutoStartEventHandler PerformAutoStartEvent;

		//
		// Variablen
		//
		private ArrayList alIxsatoNodes;
		/// <summary>
		/// Holds the loaded add-in in installer mode or after an existing add-in is opened.
		/// CheckTabPage replaces it with a fresh instance just before creating a new file.
		/// </summary>
		private AddIn myAddIn;
		/// <summary>
		/// Current add-in type. cbPachtyp_SelectedIndexChanged keeps it in step with the combo box,
		/// and CheckTabPage passes it to AddInData2.
		/// </summary>
		private AddIn.AddInTyp cvAddInTyp;
		/// <summary>
		/// Set only in Form1_Load when the running executable itself carries add-in data. In that
		/// mode the wizard pages are view-only.
		/// </summary>
		private bool ReadOnlyAddIn;
		/// <summary>
		/// Read only by buttonStartSetup_Click when autoStart is not zero. In that case it replaces
		/// the Shift-key check.
		/// </summary>
		private bool ignoreAddInStatus;
		/// <summary>
		/// Holds one of the AS constants, or whatever value the command line passed. It is set only
		/// through SetAutoStart.
		/// </summary>
		private int autoStart;
		/// <summary>
		/// Picks which radio button Form1_Load checks in installer mode, and so which operation an
		/// automatic start runs.
		/// </summary>
		private bool uninstallMode;
		/// <summary>
		/// When this names an existing file, Form1_Load builds the add-in from it without showing
		/// any page.
		/// </summary>
		private string configFile;
		/// <summary>
		/// Passed together with configFile to AddIn.CreateAddIn in Form1_PerformCreateAddInEvent.
		/// </summary>
		private string versionString;
		/// <summary>
		/// Last-used dialog folders. Form1_Load reads them in the interactive wizard, and
		/// Form1_FormClosing writes them back.
		/// </summary>
		private Settings addInSettings;
        private ContextMenuStrip cmsRegistrySetup;
        private ToolStripMenuItem miNew;
        private ToolStripMenuItem miCreateSubKey;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miDelItem;
        private ToolStripMenuItem miAddChrStr;
        private ToolStripMenuItem miAddBinVal;
        private ToolStripMenuItem miAddDword;
        private ToolStripMenuItem miDelVal;
        private ContextMenuStrip cmsRegistrySetup2;
        private ToolStripMenuItem miAddChrStr2;
        private ToolStripMenuItem miAddBinVal2;
        private ToolStripMenuItem miAddDword2;
        private ToolStripMenuItem miDelVal2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem miUninstallReg;
        private ToolStripMenuItem miUninstReg;
        private ToolStripMenuItem miNotUninstReg;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem miDelItem2;
        private ContextMenuStrip cmsFileSetup;
        private ToolStripMenuItem miCreateSub;
        private ToolStripMenuItem miAddFolderStructure;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem miAddFile;
        private ToolStripMenuItem miRemoveFile;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem miDeleteItem;
        private ContextMenuStrip cmsFileSetup2;
        private ToolStripMenuItem miAddFile2;
        private ToolStripMenuItem miRemoveFile2;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem miUninstall;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem miDeleteItem2;
        private ToolStripMenuItem miUninst;
        private ToolStripMenuItem miNotUninst;
        private Label labelAddInText;
        private CheckBox cbFileUninstall;
        private CheckBox cbRegKeyUninstall;
        //
		//

        private const string settingsFileName = "AddInSettings.xml";
        /// <summary>
        /// Stays empty unless Form1_Load takes the interactive wizard path. Form1_FormClosing saves
        /// settings only when it is set.
        /// </summary>
        private string settingsPath = "";

        /// <summary>
        /// Process-wide result codes. errorCode is static and each constructor resets it to
        /// noError, so it reflects only the last form created.
        /// </summary>
        public static int noError = 0;
        public static int commandLineError = 1;
        public static int createAddInError = 2;
        public static int uninstallError = 3;
        public static int installError = 4;
        public static int errorCode = 0;

        /// <summary>
        /// Der Konstruktor der Klasse.
        /// </summary>
        public Form1()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
            // Zusätzliche Konstruktion.
            myAddIn = new AddIn();
            // Also sets the static Tools.ShowMessageBoxOption to ShowAll, which applies to every
            // later message box in the process, not just this form.
            SetAutoStart(Form1.ASNoAutoStart);
            uninstallMode = false;
            configFile = "";
            versionString = "";
            Form1.errorCode = (Form1.noError);
		}

		/// <summary>
		/// Der Konstruktor der Klasse für Kommandozeilenaufruf.
		/// </summary>
		public Form1(int aStart, bool uninstMode, string cfgFile, string versString, bool ignoreStatus)
		{
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
            // Zusätzliche Konstruktion.
            myAddIn = new AddIn();
            // A value outside the AS constants is stored as given. SetAutoStart then shows all
            // messages, and buttonStartSetup_Click still treats any non-zero value as a
            // command-line start.
            SetAutoStart(aStart);
            uninstallMode = uninstMode;
            configFile = cfgFile;
            versionString = versString;
            // Takes effect only when aStart is not ASNoAutoStart. Interactive starts use the Shift
            // key instead.
            ignoreAddInStatus = ignoreStatus;
            Form1.errorCode = (Form1.noError);
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageStart = new System.Windows.Forms.TabPage();
            this.buttonProjektName = new System.Windows.Forms.Button();
            this.tbProjektName = new System.Windows.Forms.TextBox();
            this.radioButtonExist = new System.Windows.Forms.RadioButton();
            this.radioButtonNew = new System.Windows.Forms.RadioButton();
            this.tabPageAllg = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbPachtyp = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbVers4 = new System.Windows.Forms.TextBox();
            this.tbVers3 = new System.Windows.Forms.TextBox();
            this.tbVers2 = new System.Windows.Forms.TextBox();
            this.tbVers1 = new System.Windows.Forms.TextBox();
            this.tbKomm = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabPageDateien = new System.Windows.Forms.TabPage();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.colHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.colHeaderSource = new System.Windows.Forms.ColumnHeader();
            this.cmsFileSetup2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAddFile2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveFile2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.miUninstall = new System.Windows.Forms.ToolStripMenuItem();
            this.miUninst = new System.Windows.Forms.ToolStripMenuItem();
            this.miNotUninst = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.miDeleteItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitterFiles = new System.Windows.Forms.Splitter();
            this.treeViewFiles = new System.Windows.Forms.TreeView();
            this.cmsFileSetup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCreateSub = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddFolderStructure = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.miAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.miDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cbFileUninstall = new System.Windows.Forms.CheckBox();
            this.labelFileSetup = new System.Windows.Forms.Label();
            this.tabPageRegistry = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.listViewReg = new System.Windows.Forms.ListView();
            this.colHeaderName = new System.Windows.Forms.ColumnHeader();
            this.colHeaderTyp = new System.Windows.Forms.ColumnHeader();
            this.colHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.cmsRegistrySetup2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAddChrStr2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddBinVal2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddDword2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelVal2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miUninstallReg = new System.Windows.Forms.ToolStripMenuItem();
            this.miUninstReg = new System.Windows.Forms.ToolStripMenuItem();
            this.miNotUninstReg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miDelItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitterReg = new System.Windows.Forms.Splitter();
            this.treeViewReg = new System.Windows.Forms.TreeView();
            this.cmsRegistrySetup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miCreateSubKey = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miAddChrStr = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddBinVal = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddDword = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelVal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miDelItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbRegKeyUninstall = new System.Windows.Forms.CheckBox();
            this.labelRegistrySetup = new System.Windows.Forms.Label();
            this.tabPageCreate = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonAddInName = new System.Windows.Forms.Button();
            this.tbAddInName = new System.Windows.Forms.TextBox();
            this.tabPageDoAddIn = new System.Windows.Forms.TabPage();
            this.panelDoAddIn = new System.Windows.Forms.Panel();
            this.separatorPanel2 = new SeparatorPanel();
            this.separatorPanel1 = new SeparatorPanel();
            this.radioButtonUninstall = new System.Windows.Forms.RadioButton();
            this.radioButtonInstall = new System.Windows.Forms.RadioButton();
            this.labelInfo2 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.labelAddInText = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonStartSetup = new System.Windows.Forms.Button();
            this.panelNavigate = new System.Windows.Forms.Panel();
            this.separatorPanel3 = new SeparatorPanel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.openFileDialogLoadAddIn = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogSaveAddIn = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogFileSetup = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserFileSetup = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1.SuspendLayout();
            this.tabPageStart.SuspendLayout();
            this.tabPageAllg.SuspendLayout();
            this.tabPageDateien.SuspendLayout();
            this.cmsFileSetup2.SuspendLayout();
            this.cmsFileSetup.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabPageRegistry.SuspendLayout();
            this.panel4.SuspendLayout();
            this.cmsRegistrySetup2.SuspendLayout();
            this.cmsRegistrySetup.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPageCreate.SuspendLayout();
            this.tabPageDoAddIn.SuspendLayout();
            this.panelDoAddIn.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelNavigate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageStart);
            this.tabControl1.Controls.Add(this.tabPageAllg);
            this.tabControl1.Controls.Add(this.tabPageDateien);
            this.tabControl1.Controls.Add(this.tabPageRegistry);
            this.tabControl1.Controls.Add(this.tabPageCreate);
            this.tabControl1.Controls.Add(this.tabPageDoAddIn);
            this.tabControl1.ItemSize = new System.Drawing.Size(42, 21);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(488, 317);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPageStart
            // 
            this.tabPageStart.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageStart.Controls.Add(this.buttonProjektName);
            this.tabPageStart.Controls.Add(this.tbProjektName);
            this.tabPageStart.Controls.Add(this.radioButtonExist);
            this.tabPageStart.Controls.Add(this.radioButtonNew);
            this.tabPageStart.Location = new System.Drawing.Point(4, 25);
            this.tabPageStart.Name = "tabPageStart";
            this.tabPageStart.Size = new System.Drawing.Size(480, 288);
            this.tabPageStart.TabIndex = 0;
            this.tabPageStart.Text = "Start";
            // 
            // buttonProjektName
            // 
            this.buttonProjektName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonProjektName.Enabled = false;
            this.buttonProjektName.Image = ((System.Drawing.Image)(resources.GetObject("buttonProjektName.Image")));
            this.buttonProjektName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonProjektName.Location = new System.Drawing.Point(416, 176);
            this.buttonProjektName.Name = "buttonProjektName";
            this.buttonProjektName.Size = new System.Drawing.Size(32, 21);
            this.buttonProjektName.TabIndex = 17;
            this.buttonProjektName.Click += new System.EventHandler(this.buttonProjektName_Click);
            // 
            // tbProjektName
            // 
            this.tbProjektName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjektName.Enabled = false;
            this.tbProjektName.Location = new System.Drawing.Point(56, 176);
            this.tbProjektName.Name = "tbProjektName";
            this.tbProjektName.ReadOnly = true;
            this.tbProjektName.Size = new System.Drawing.Size(352, 20);
            this.tbProjektName.TabIndex = 15;
            // 
            // radioButtonExist
            // 
            this.radioButtonExist.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonExist.Location = new System.Drawing.Point(40, 144);
            this.radioButtonExist.Name = "radioButtonExist";
            this.radioButtonExist.Size = new System.Drawing.Size(144, 24);
            this.radioButtonExist.TabIndex = 1;
            this.radioButtonExist.Text = "Open existing AddIn";
            this.radioButtonExist.CheckedChanged += new System.EventHandler(this.radioButtonExist_CheckedChanged);
            // 
            // radioButtonNew
            // 
            this.radioButtonNew.Checked = true;
            this.radioButtonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonNew.Location = new System.Drawing.Point(40, 88);
            this.radioButtonNew.Name = "radioButtonNew";
            this.radioButtonNew.Size = new System.Drawing.Size(144, 24);
            this.radioButtonNew.TabIndex = 0;
            this.radioButtonNew.TabStop = true;
            this.radioButtonNew.Text = "Create new AddIn";
            // 
            // tabPageAllg
            // 
            this.tabPageAllg.Controls.Add(this.panel3);
            this.tabPageAllg.Controls.Add(this.panel1);
            this.tabPageAllg.Controls.Add(this.cbPachtyp);
            this.tabPageAllg.Controls.Add(this.label9);
            this.tabPageAllg.Controls.Add(this.tbVers4);
            this.tabPageAllg.Controls.Add(this.tbVers3);
            this.tabPageAllg.Controls.Add(this.tbVers2);
            this.tabPageAllg.Controls.Add(this.tbVers1);
            this.tabPageAllg.Controls.Add(this.tbKomm);
            this.tabPageAllg.Controls.Add(this.label4);
            this.tabPageAllg.Controls.Add(this.label3);
            this.tabPageAllg.Controls.Add(this.panel2);
            this.tabPageAllg.Location = new System.Drawing.Point(4, 25);
            this.tabPageAllg.Name = "tabPageAllg";
            this.tabPageAllg.Size = new System.Drawing.Size(480, 288);
            this.tabPageAllg.TabIndex = 1;
            this.tabPageAllg.Text = "Allgemein";
            this.tabPageAllg.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlText;
            this.panel3.Location = new System.Drawing.Point(360, 80);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(3, 3);
            this.panel3.TabIndex = 29;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(184, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(3, 3);
            this.panel1.TabIndex = 27;
            // 
            // cbPachtyp
            // 
            this.cbPachtyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPachtyp.ItemHeight = 13;
            this.cbPachtyp.Items.AddRange(new object[] {
            "EEinit",
            "FlashLoader",
            "MotionStudio",
            "Movitools",
            "Secos",
            "undefined"});
            this.cbPachtyp.Location = new System.Drawing.Point(112, 16);
            this.cbPachtyp.Name = "cbPachtyp";
            this.cbPachtyp.Size = new System.Drawing.Size(320, 21);
            this.cbPachtyp.TabIndex = 2;
            this.cbPachtyp.SelectedIndexChanged += new System.EventHandler(this.cbPachtyp_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(8, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "AddIn type";
            // 
            // tbVers4
            // 
            this.tbVers4.Location = new System.Drawing.Point(376, 64);
            this.tbVers4.Name = "tbVers4";
            this.tbVers4.Size = new System.Drawing.Size(56, 20);
            this.tbVers4.TabIndex = 6;
            this.tbVers4.Text = "*";
            this.tbVers4.Leave += new System.EventHandler(this.Version_Leave);
            // 
            // tbVers3
            // 
            this.tbVers3.Location = new System.Drawing.Point(288, 64);
            this.tbVers3.Name = "tbVers3";
            this.tbVers3.Size = new System.Drawing.Size(56, 20);
            this.tbVers3.TabIndex = 5;
            this.tbVers3.Text = "*";
            this.tbVers3.Leave += new System.EventHandler(this.Version_Leave);
            // 
            // tbVers2
            // 
            this.tbVers2.Location = new System.Drawing.Point(200, 64);
            this.tbVers2.Name = "tbVers2";
            this.tbVers2.Size = new System.Drawing.Size(56, 20);
            this.tbVers2.TabIndex = 4;
            this.tbVers2.Text = "*";
            this.tbVers2.Leave += new System.EventHandler(this.Version_Leave);
            // 
            // tbVers1
            // 
            this.tbVers1.Location = new System.Drawing.Point(112, 64);
            this.tbVers1.Name = "tbVers1";
            this.tbVers1.Size = new System.Drawing.Size(56, 20);
            this.tbVers1.TabIndex = 3;
            this.tbVers1.Text = "*";
            this.tbVers1.Leave += new System.EventHandler(this.Version_Leave);
            // 
            // tbKomm
            // 
            this.tbKomm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tbKomm.Location = new System.Drawing.Point(112, 112);
            this.tbKomm.Multiline = true;
            this.tbKomm.Name = "tbKomm";
            this.tbKomm.Size = new System.Drawing.Size(320, 174);
            this.tbKomm.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(8, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Version check";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(8, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Comment";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlText;
            this.panel2.Location = new System.Drawing.Point(272, 80);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(3, 3);
            this.panel2.TabIndex = 28;
            // 
            // tabPageDateien
            // 
            this.tabPageDateien.Controls.Add(this.listViewFiles);
            this.tabPageDateien.Controls.Add(this.splitterFiles);
            this.tabPageDateien.Controls.Add(this.treeViewFiles);
            this.tabPageDateien.Controls.Add(this.panel6);
            this.tabPageDateien.Location = new System.Drawing.Point(4, 25);
            this.tabPageDateien.Name = "tabPageDateien";
            this.tabPageDateien.Size = new System.Drawing.Size(480, 288);
            this.tabPageDateien.TabIndex = 2;
            this.tabPageDateien.Text = "Dateien";
            this.tabPageDateien.Visible = false;
            // 
            // listViewFiles
            // 
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderFileName,
            this.colHeaderSource});
            this.listViewFiles.ContextMenuStrip = this.cmsFileSetup2;
            this.listViewFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFiles.HideSelection = false;
            this.listViewFiles.Location = new System.Drawing.Point(205, 32);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(275, 256);
            this.listViewFiles.SmallImageList = this.imageList1;
            this.listViewFiles.StateImageList = this.imageList1;
            this.listViewFiles.TabIndex = 19;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // colHeaderFileName
            // 
            this.colHeaderFileName.Text = "Filename";
            this.colHeaderFileName.Width = 80;
            // 
            // colHeaderSource
            // 
            this.colHeaderSource.Text = "Source";
            this.colHeaderSource.Width = 100;
            // 
            // cmsFileSetup2
            // 
            this.cmsFileSetup2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddFile2,
            this.miRemoveFile2,
            this.toolStripMenuItem7,
            this.miUninstall,
            this.toolStripMenuItem8,
            this.miDeleteItem2});
            this.cmsFileSetup2.Name = "cmsFileSetup2";
            this.cmsFileSetup2.Size = new System.Drawing.Size(154, 104);
            this.cmsFileSetup2.Opened += new System.EventHandler(this.cmsFileSetup2_Opened);
            // 
            // miAddFile2
            // 
            this.miAddFile2.Image = global::DranoNor.Properties.Resources.plus;
            this.miAddFile2.ImageTransparentColor = System.Drawing.Color.White;
            this.miAddFile2.Name = "miAddFile2";
            this.miAddFile2.Size = new System.Drawing.Size(153, 22);
            this.miAddFile2.Text = "Add \'add file\'";
            this.miAddFile2.Click += new System.EventHandler(this.miAddFile_Click);
            // 
            // miRemoveFile2
            // 
            this.miRemoveFile2.Image = global::DranoNor.Properties.Resources.minus;
            this.miRemoveFile2.ImageTransparentColor = System.Drawing.Color.White;
            this.miRemoveFile2.Name = "miRemoveFile2";
            this.miRemoveFile2.Size = new System.Drawing.Size(153, 22);
            this.miRemoveFile2.Text = "Add \'remove file\'";
            this.miRemoveFile2.Click += new System.EventHandler(this.miRemoveFile_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(150, 6);
            // 
            // miUninstall
            // 
            this.miUninstall.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUninst,
            this.miNotUninst});
            this.miUninstall.Name = "miUninstall";
            this.miUninstall.Size = new System.Drawing.Size(153, 22);
            this.miUninstall.Text = "Uninstall";
            // 
            // miUninst
            // 
            this.miUninst.Image = ((System.Drawing.Image)(resources.GetObject("miUninst.Image")));
            this.miUninst.Name = "miUninst";
            this.miUninst.Size = new System.Drawing.Size(148, 22);
            this.miUninst.Text = "Uninstall";
            this.miUninst.Click += new System.EventHandler(this.miUninst_Click);
            // 
            // miNotUninst
            // 
            this.miNotUninst.Name = "miNotUninst";
            this.miNotUninst.Size = new System.Drawing.Size(148, 22);
            this.miNotUninst.Text = "Do not uninstall";
            this.miNotUninst.Click += new System.EventHandler(this.miNotUninst_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(150, 6);
            // 
            // miDeleteItem2
            // 
            this.miDeleteItem2.Image = ((System.Drawing.Image)(resources.GetObject("miDeleteItem2.Image")));
            this.miDeleteItem2.Name = "miDeleteItem2";
            this.miDeleteItem2.Size = new System.Drawing.Size(153, 22);
            this.miDeleteItem2.Text = "Delete item";
            this.miDeleteItem2.Click += new System.EventHandler(this.miDeleteItem2_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "MYCOMP.ICO");
            this.imageList1.Images.SetKeyName(1, "CLSDFOLD.ICO");
            this.imageList1.Images.SetKeyName(2, "OPENFOLD.ICO");
            this.imageList1.Images.SetKeyName(3, "minus.bmp");
            this.imageList1.Images.SetKeyName(4, "plus.bmp");
            this.imageList1.Images.SetKeyName(5, "Delete.ico");
            this.imageList1.Images.SetKeyName(6, "RegEdit.ico");
            this.imageList1.Images.SetKeyName(7, "RegBin.ico");
            this.imageList1.Images.SetKeyName(8, "RegString.ico");
            this.imageList1.Images.SetKeyName(9, "InfoIcon4.ico");
            this.imageList1.Images.SetKeyName(10, "TRASH01.ICO");
            // 
            // splitterFiles
            // 
            this.splitterFiles.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitterFiles.Location = new System.Drawing.Point(200, 32);
            this.splitterFiles.Name = "splitterFiles";
            this.splitterFiles.Size = new System.Drawing.Size(5, 256);
            this.splitterFiles.TabIndex = 18;
            this.splitterFiles.TabStop = false;
            // 
            // treeViewFiles
            // 
            this.treeViewFiles.ContextMenuStrip = this.cmsFileSetup;
            this.treeViewFiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewFiles.HideSelection = false;
            this.treeViewFiles.ImageIndex = 0;
            this.treeViewFiles.ImageList = this.imageList1;
            this.treeViewFiles.Indent = 19;
            this.treeViewFiles.ItemHeight = 16;
            this.treeViewFiles.Location = new System.Drawing.Point(0, 32);
            this.treeViewFiles.Name = "treeViewFiles";
            this.treeViewFiles.SelectedImageIndex = 0;
            this.treeViewFiles.ShowNodeToolTips = true;
            this.treeViewFiles.Size = new System.Drawing.Size(200, 256);
            this.treeViewFiles.Sorted = true;
            this.treeViewFiles.TabIndex = 17;
            this.treeViewFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFiles_AfterSelect);
            this.treeViewFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewFiles_MouseDown);
            // 
            // cmsFileSetup
            // 
            this.cmsFileSetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateSub,
            this.miAddFolderStructure,
            this.toolStripMenuItem5,
            this.miAddFile,
            this.miRemoveFile,
            this.toolStripMenuItem6,
            this.miDeleteItem});
            this.cmsFileSetup.Name = "cmsFileSetup";
            this.cmsFileSetup.Size = new System.Drawing.Size(172, 126);
            this.cmsFileSetup.Opened += new System.EventHandler(this.cmsFileSetup_Opened);
            // 
            // miCreateSub
            // 
            this.miCreateSub.Name = "miCreateSub";
            this.miCreateSub.Size = new System.Drawing.Size(171, 22);
            this.miCreateSub.Text = "Create subfolder";
            this.miCreateSub.Click += new System.EventHandler(this.miCreateSub_Click);
            // 
            // miAddFolderStructure
            // 
            this.miAddFolderStructure.Name = "miAddFolderStructure";
            this.miAddFolderStructure.Size = new System.Drawing.Size(171, 22);
            this.miAddFolderStructure.Text = "Add folder structure";
            this.miAddFolderStructure.Click += new System.EventHandler(this.miAddFolderStructure_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(168, 6);
            // 
            // miAddFile
            // 
            this.miAddFile.Image = global::DranoNor.Properties.Resources.plus;
            this.miAddFile.ImageTransparentColor = System.Drawing.Color.White;
            this.miAddFile.Name = "miAddFile";
            this.miAddFile.Size = new System.Drawing.Size(171, 22);
            this.miAddFile.Text = "Add \'add file\'";
            this.miAddFile.Click += new System.EventHandler(this.miAddFile_Click);
            // 
            // miRemoveFile
            // 
            this.miRemoveFile.Image = global::DranoNor.Properties.Resources.minus;
            this.miRemoveFile.ImageTransparentColor = System.Drawing.Color.White;
            this.miRemoveFile.Name = "miRemoveFile";
            this.miRemoveFile.Size = new System.Drawing.Size(171, 22);
            this.miRemoveFile.Text = "Add \'remove file\'";
            this.miRemoveFile.Click += new System.EventHandler(this.miRemoveFile_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(168, 6);
            // 
            // miDeleteItem
            // 
            this.miDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("miDeleteItem.Image")));
            this.miDeleteItem.Name = "miDeleteItem";
            this.miDeleteItem.Size = new System.Drawing.Size(171, 22);
            this.miDeleteItem.Text = "DeleteItem";
            this.miDeleteItem.Click += new System.EventHandler(this.miDeleteItem_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.cbFileUninstall);
            this.panel6.Controls.Add(this.labelFileSetup);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(480, 32);
            this.panel6.TabIndex = 8;
            // 
            // cbFileUninstall
            // 
            this.cbFileUninstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFileUninstall.AutoSize = true;
            this.cbFileUninstall.Checked = true;
            this.cbFileUninstall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFileUninstall.Location = new System.Drawing.Point(406, 7);
            this.cbFileUninstall.Name = "cbFileUninstall";
            this.cbFileUninstall.Size = new System.Drawing.Size(66, 17);
            this.cbFileUninstall.TabIndex = 9;
            this.cbFileUninstall.Text = "Uninstall";
            this.cbFileUninstall.UseVisualStyleBackColor = true;
            // 
            // labelFileSetup
            // 
            this.labelFileSetup.AutoSize = true;
            this.labelFileSetup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelFileSetup.Location = new System.Drawing.Point(8, 8);
            this.labelFileSetup.Name = "labelFileSetup";
            this.labelFileSetup.Size = new System.Drawing.Size(52, 13);
            this.labelFileSetup.TabIndex = 8;
            this.labelFileSetup.Text = "File setup";
            this.labelFileSetup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageRegistry
            // 
            this.tabPageRegistry.Controls.Add(this.panel4);
            this.tabPageRegistry.Controls.Add(this.panel5);
            this.tabPageRegistry.Location = new System.Drawing.Point(4, 25);
            this.tabPageRegistry.Name = "tabPageRegistry";
            this.tabPageRegistry.Size = new System.Drawing.Size(480, 288);
            this.tabPageRegistry.TabIndex = 3;
            this.tabPageRegistry.Text = "Registry";
            this.tabPageRegistry.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.listViewReg);
            this.panel4.Controls.Add(this.splitterReg);
            this.panel4.Controls.Add(this.treeViewReg);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 32);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(480, 256);
            this.panel4.TabIndex = 2;
            // 
            // listViewReg
            // 
            this.listViewReg.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderName,
            this.colHeaderTyp,
            this.colHeaderValue});
            this.listViewReg.ContextMenuStrip = this.cmsRegistrySetup2;
            this.listViewReg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewReg.FullRowSelect = true;
            this.listViewReg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewReg.Location = new System.Drawing.Point(205, 0);
            this.listViewReg.Name = "listViewReg";
            this.listViewReg.Size = new System.Drawing.Size(275, 256);
            this.listViewReg.SmallImageList = this.imageList1;
            this.listViewReg.StateImageList = this.imageList1;
            this.listViewReg.TabIndex = 16;
            this.listViewReg.UseCompatibleStateImageBehavior = false;
            this.listViewReg.View = System.Windows.Forms.View.Details;
            // 
            // colHeaderName
            // 
            this.colHeaderName.Text = "Name";
            this.colHeaderName.Width = 100;
            // 
            // colHeaderTyp
            // 
            this.colHeaderTyp.Text = "Type";
            this.colHeaderTyp.Width = 40;
            // 
            // colHeaderValue
            // 
            this.colHeaderValue.Text = "Value";
            this.colHeaderValue.Width = 130;
            // 
            // cmsRegistrySetup2
            // 
            this.cmsRegistrySetup2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddChrStr2,
            this.miAddBinVal2,
            this.miAddDword2,
            this.miDelVal2,
            this.toolStripMenuItem3,
            this.miUninstallReg,
            this.toolStripMenuItem4,
            this.miDelItem2});
            this.cmsRegistrySetup2.Name = "cmsRegistrySetup2";
            this.cmsRegistrySetup2.Size = new System.Drawing.Size(177, 148);
            this.cmsRegistrySetup2.Opened += new System.EventHandler(this.cmsRegistrySetup2_Opened);
            // 
            // miAddChrStr2
            // 
            this.miAddChrStr2.Image = ((System.Drawing.Image)(resources.GetObject("miAddChrStr2.Image")));
            this.miAddChrStr2.Name = "miAddChrStr2";
            this.miAddChrStr2.Size = new System.Drawing.Size(176, 22);
            this.miAddChrStr2.Text = "Add \'character string\'";
            this.miAddChrStr2.Click += new System.EventHandler(this.miAddChrStr_Click);
            // 
            // miAddBinVal2
            // 
            this.miAddBinVal2.Image = ((System.Drawing.Image)(resources.GetObject("miAddBinVal2.Image")));
            this.miAddBinVal2.Name = "miAddBinVal2";
            this.miAddBinVal2.Size = new System.Drawing.Size(176, 22);
            this.miAddBinVal2.Text = "Add \'binary value\'";
            this.miAddBinVal2.Click += new System.EventHandler(this.miAddBinVal_Click);
            // 
            // miAddDword2
            // 
            this.miAddDword2.Image = ((System.Drawing.Image)(resources.GetObject("miAddDword2.Image")));
            this.miAddDword2.Name = "miAddDword2";
            this.miAddDword2.Size = new System.Drawing.Size(176, 22);
            this.miAddDword2.Text = "Add \'DWORD value\'";
            this.miAddDword2.Click += new System.EventHandler(this.miAddDword_Click);
            // 
            // miDelVal2
            // 
            this.miDelVal2.Image = global::DranoNor.Properties.Resources.minus;
            this.miDelVal2.ImageTransparentColor = System.Drawing.Color.White;
            this.miDelVal2.Name = "miDelVal2";
            this.miDelVal2.Size = new System.Drawing.Size(176, 22);
            this.miDelVal2.Text = "Add \'delete value\'";
            this.miDelVal2.Click += new System.EventHandler(this.miDelVal_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(173, 6);
            // 
            // miUninstallReg
            // 
            this.miUninstallReg.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUninstReg,
            this.miNotUninstReg});
            this.miUninstallReg.Name = "miUninstallReg";
            this.miUninstallReg.Size = new System.Drawing.Size(176, 22);
            this.miUninstallReg.Text = "Uninstall";
            // 
            // miUninstReg
            // 
            this.miUninstReg.Image = ((System.Drawing.Image)(resources.GetObject("miUninstReg.Image")));
            this.miUninstReg.Name = "miUninstReg";
            this.miUninstReg.Size = new System.Drawing.Size(149, 22);
            this.miUninstReg.Text = "Uninstall";
            this.miUninstReg.Click += new System.EventHandler(this.miUninstReg_Click);
            // 
            // miNotUninstReg
            // 
            this.miNotUninstReg.Name = "miNotUninstReg";
            this.miNotUninstReg.Size = new System.Drawing.Size(149, 22);
            this.miNotUninstReg.Text = "Do not Uninstall";
            this.miNotUninstReg.Click += new System.EventHandler(this.miNotUninstReg_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(173, 6);
            // 
            // miDelItem2
            // 
            this.miDelItem2.Image = ((System.Drawing.Image)(resources.GetObject("miDelItem2.Image")));
            this.miDelItem2.Name = "miDelItem2";
            this.miDelItem2.Size = new System.Drawing.Size(176, 22);
            this.miDelItem2.Text = "Delete item";
            this.miDelItem2.Click += new System.EventHandler(this.miDelItem2_Click);
            // 
            // splitterReg
            // 
            this.splitterReg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitterReg.Location = new System.Drawing.Point(200, 0);
            this.splitterReg.Name = "splitterReg";
            this.splitterReg.Size = new System.Drawing.Size(5, 256);
            this.splitterReg.TabIndex = 15;
            this.splitterReg.TabStop = false;
            // 
            // treeViewReg
            // 
            this.treeViewReg.ContextMenuStrip = this.cmsRegistrySetup;
            this.treeViewReg.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewReg.HideSelection = false;
            this.treeViewReg.ImageIndex = 0;
            this.treeViewReg.ImageList = this.imageList1;
            this.treeViewReg.Indent = 19;
            this.treeViewReg.ItemHeight = 16;
            this.treeViewReg.Location = new System.Drawing.Point(0, 0);
            this.treeViewReg.Name = "treeViewReg";
            this.treeViewReg.SelectedImageIndex = 0;
            this.treeViewReg.Size = new System.Drawing.Size(200, 256);
            this.treeViewReg.Sorted = true;
            this.treeViewReg.TabIndex = 12;
            this.treeViewReg.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewReg_AfterSelect);
            this.treeViewReg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewReg_MouseDown);
            // 
            // cmsRegistrySetup
            // 
            this.cmsRegistrySetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNew,
            this.toolStripMenuItem1,
            this.miDelItem});
            this.cmsRegistrySetup.Name = "cmsRegistrySetup";
            this.cmsRegistrySetup.Size = new System.Drawing.Size(129, 54);
            this.cmsRegistrySetup.Opened += new System.EventHandler(this.cmsRegistrySetup_Opened);
            // 
            // miNew
            // 
            this.miNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateSubKey,
            this.toolStripMenuItem2,
            this.miAddChrStr,
            this.miAddBinVal,
            this.miAddDword,
            this.miDelVal});
            this.miNew.Name = "miNew";
            this.miNew.Size = new System.Drawing.Size(128, 22);
            this.miNew.Text = "New";
            // 
            // miCreateSubKey
            // 
            this.miCreateSubKey.Name = "miCreateSubKey";
            this.miCreateSubKey.Size = new System.Drawing.Size(176, 22);
            this.miCreateSubKey.Text = "Create SubKey";
            this.miCreateSubKey.Click += new System.EventHandler(this.miCreateSubKey_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(173, 6);
            // 
            // miAddChrStr
            // 
            this.miAddChrStr.Image = ((System.Drawing.Image)(resources.GetObject("miAddChrStr.Image")));
            this.miAddChrStr.Name = "miAddChrStr";
            this.miAddChrStr.Size = new System.Drawing.Size(176, 22);
            this.miAddChrStr.Text = "Add \'character string\'";
            this.miAddChrStr.Click += new System.EventHandler(this.miAddChrStr_Click);
            // 
            // miAddBinVal
            // 
            this.miAddBinVal.Image = ((System.Drawing.Image)(resources.GetObject("miAddBinVal.Image")));
            this.miAddBinVal.Name = "miAddBinVal";
            this.miAddBinVal.Size = new System.Drawing.Size(176, 22);
            this.miAddBinVal.Text = "Add \'binary value\'";
            this.miAddBinVal.Click += new System.EventHandler(this.miAddBinVal_Click);
            // 
            // miAddDword
            // 
            this.miAddDword.Image = ((System.Drawing.Image)(resources.GetObject("miAddDword.Image")));
            this.miAddDword.Name = "miAddDword";
            this.miAddDword.Size = new System.Drawing.Size(176, 22);
            this.miAddDword.Text = "Add \'DWORD value\'";
            this.miAddDword.Click += new System.EventHandler(this.miAddDword_Click);
            // 
            // miDelVal
            // 
            this.miDelVal.Image = global::DranoNor.Properties.Resources.minus;
            this.miDelVal.ImageTransparentColor = System.Drawing.Color.White;
            this.miDelVal.Name = "miDelVal";
            this.miDelVal.Size = new System.Drawing.Size(176, 22);
            this.miDelVal.Text = "Add \'delete value\'";
            this.miDelVal.Click += new System.EventHandler(this.miDelVal_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(125, 6);
            // 
            // miDelItem
            // 
            this.miDelItem.Image = ((System.Drawing.Image)(resources.GetObject("miDelItem.Image")));
            this.miDelItem.Name = "miDelItem";
            this.miDelItem.Size = new System.Drawing.Size(128, 22);
            this.miDelItem.Text = "Delete item";
            this.miDelItem.Click += new System.EventHandler(this.miDelItem_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cbRegKeyUninstall);
            this.panel5.Controls.Add(this.labelRegistrySetup);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(480, 32);
            this.panel5.TabIndex = 1;
            // 
            // cbRegKeyUninstall
            // 
            this.cbRegKeyUninstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRegKeyUninstall.AutoSize = true;
            this.cbRegKeyUninstall.Checked = true;
            this.cbRegKeyUninstall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRegKeyUninstall.Location = new System.Drawing.Point(406, 7);
            this.cbRegKeyUninstall.Name = "cbRegKeyUninstall";
            this.cbRegKeyUninstall.Size = new System.Drawing.Size(66, 17);
            this.cbRegKeyUninstall.TabIndex = 15;
            this.cbRegKeyUninstall.Text = "Uninstall";
            this.cbRegKeyUninstall.UseVisualStyleBackColor = true;
            // 
            // labelRegistrySetup
            // 
            this.labelRegistrySetup.AutoSize = true;
            this.labelRegistrySetup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelRegistrySetup.Location = new System.Drawing.Point(8, 8);
            this.labelRegistrySetup.Name = "labelRegistrySetup";
            this.labelRegistrySetup.Size = new System.Drawing.Size(74, 13);
            this.labelRegistrySetup.TabIndex = 13;
            this.labelRegistrySetup.Text = "Registry setup";
            this.labelRegistrySetup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageCreate
            // 
            this.tabPageCreate.Controls.Add(this.label11);
            this.tabPageCreate.Controls.Add(this.buttonAddInName);
            this.tabPageCreate.Controls.Add(this.tbAddInName);
            this.tabPageCreate.Location = new System.Drawing.Point(4, 25);
            this.tabPageCreate.Name = "tabPageCreate";
            this.tabPageCreate.Size = new System.Drawing.Size(480, 288);
            this.tabPageCreate.TabIndex = 4;
            this.tabPageCreate.Text = "Create";
            this.tabPageCreate.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(8, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(101, 13);
            this.label11.TabIndex = 32;
            this.label11.Text = "Create (save) AddIn";
            // 
            // buttonAddInName
            // 
            this.buttonAddInName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddInName.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddInName.Image")));
            this.buttonAddInName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAddInName.Location = new System.Drawing.Point(420, 48);
            this.buttonAddInName.Name = "buttonAddInName";
            this.buttonAddInName.Size = new System.Drawing.Size(32, 21);
            this.buttonAddInName.TabIndex = 31;
            this.buttonAddInName.Click += new System.EventHandler(this.buttonAddInName_Click);
            // 
            // tbAddInName
            // 
            this.tbAddInName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAddInName.Location = new System.Drawing.Point(8, 48);
            this.tbAddInName.Name = "tbAddInName";
            this.tbAddInName.ReadOnly = true;
            this.tbAddInName.Size = new System.Drawing.Size(400, 20);
            this.tbAddInName.TabIndex = 30;
            this.tbAddInName.DoubleClick += new System.EventHandler(this.tbAddInName_DoubleClick);
            // 
            // tabPageDoAddIn
            // 
            this.tabPageDoAddIn.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDoAddIn.Controls.Add(this.panelDoAddIn);
            this.tabPageDoAddIn.Location = new System.Drawing.Point(4, 25);
            this.tabPageDoAddIn.Name = "tabPageDoAddIn";
            this.tabPageDoAddIn.Size = new System.Drawing.Size(480, 288);
            this.tabPageDoAddIn.TabIndex = 5;
            this.tabPageDoAddIn.Text = "DoAddIn";
            this.tabPageDoAddIn.Visible = false;
            // 
            // panelDoAddIn
            // 
            this.panelDoAddIn.Controls.Add(this.separatorPanel2);
            this.panelDoAddIn.Controls.Add(this.separatorPanel1);
            this.panelDoAddIn.Controls.Add(this.radioButtonUninstall);
            this.panelDoAddIn.Controls.Add(this.radioButtonInstall);
            this.panelDoAddIn.Controls.Add(this.labelInfo2);
            this.panelDoAddIn.Controls.Add(this.buttonCancel);
            this.panelDoAddIn.Controls.Add(this.panel7);
            this.panelDoAddIn.Controls.Add(this.buttonStartSetup);
            this.panelDoAddIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDoAddIn.Location = new System.Drawing.Point(0, 0);
            this.panelDoAddIn.Name = "panelDoAddIn";
            this.panelDoAddIn.Size = new System.Drawing.Size(480, 288);
            this.panelDoAddIn.TabIndex = 14;
            this.panelDoAddIn.DoubleClick += new System.EventHandler(this.panelDoAddIn_DoubleClick);
            // 
            // separatorPanel2
            // 
            this.separatorPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorPanel2.Location = new System.Drawing.Point(0, 168);
            this.separatorPanel2.Name = "separatorPanel2";
            this.separatorPanel2.Size = new System.Drawing.Size(480, 4);
            this.separatorPanel2.TabIndex = 37;
            // 
            // separatorPanel1
            // 
            this.separatorPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorPanel1.Location = new System.Drawing.Point(0, 61);
            this.separatorPanel1.Name = "separatorPanel1";
            this.separatorPanel1.Size = new System.Drawing.Size(480, 4);
            this.separatorPanel1.TabIndex = 36;
            // 
            // radioButtonUninstall
            // 
            this.radioButtonUninstall.Enabled = false;
            this.radioButtonUninstall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonUninstall.Location = new System.Drawing.Point(32, 128);
            this.radioButtonUninstall.Name = "radioButtonUninstall";
            this.radioButtonUninstall.Size = new System.Drawing.Size(144, 24);
            this.radioButtonUninstall.TabIndex = 35;
            this.radioButtonUninstall.Text = "Uninstall";
            // 
            // radioButtonInstall
            // 
            this.radioButtonInstall.Checked = true;
            this.radioButtonInstall.Enabled = false;
            this.radioButtonInstall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonInstall.Location = new System.Drawing.Point(32, 88);
            this.radioButtonInstall.Name = "radioButtonInstall";
            this.radioButtonInstall.Size = new System.Drawing.Size(144, 24);
            this.radioButtonInstall.TabIndex = 34;
            this.radioButtonInstall.TabStop = true;
            this.radioButtonInstall.Text = "Install";
            // 
            // labelInfo2
            // 
            this.labelInfo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelInfo2.ImageIndex = 9;
            this.labelInfo2.ImageList = this.imageList1;
            this.labelInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelInfo2.Location = new System.Drawing.Point(16, 184);
            this.labelInfo2.Name = "labelInfo2";
            this.labelInfo2.Size = new System.Drawing.Size(24, 23);
            this.labelInfo2.TabIndex = 31;
            this.labelInfo2.Click += new System.EventHandler(this.labelInfo_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(368, 184);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 24);
            this.buttonCancel.TabIndex = 30;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(46)))), ((int)(((byte)(51)))));
            this.panel7.Controls.Add(this.labelAddInText);
            this.panel7.Controls.Add(this.pictureBox1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(480, 61);
            this.panel7.TabIndex = 26;
            // 
            // labelAddInText
            // 
            this.labelAddInText.AutoEllipsis = true;
            this.labelAddInText.BackColor = System.Drawing.Color.Transparent;
            this.labelAddInText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAddInText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelAddInText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(2)))), ((int)(((byte)(31)))));
            this.labelAddInText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAddInText.Location = new System.Drawing.Point(0, 0);
            this.labelAddInText.Name = "labelAddInText";
            this.labelAddInText.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.labelAddInText.Size = new System.Drawing.Size(300, 61);
            this.labelAddInText.TabIndex = 27;
            this.labelAddInText.Text = "Welcome to Contoso AddIn";
            this.labelAddInText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Image = global::DranoNor.Properties.Resources.ixsato;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(300, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(180, 61);
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            // 
            // buttonStartSetup
            // 
            this.buttonStartSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStartSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonStartSetup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonStartSetup.Location = new System.Drawing.Point(256, 184);
            this.buttonStartSetup.Name = "buttonStartSetup";
            this.buttonStartSetup.Size = new System.Drawing.Size(96, 24);
            this.buttonStartSetup.TabIndex = 3;
            this.buttonStartSetup.Text = "&Start";
            this.buttonStartSetup.Click += new System.EventHandler(this.buttonStartSetup_Click);
            // 
            // panelNavigate
            // 
            this.panelNavigate.Controls.Add(this.separatorPanel3);
            this.panelNavigate.Controls.Add(this.labelInfo);
            this.panelNavigate.Controls.Add(this.buttonForward);
            this.panelNavigate.Controls.Add(this.buttonBack);
            this.panelNavigate.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelNavigate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNavigate.Location = new System.Drawing.Point(0, 317);
            this.panelNavigate.Name = "panelNavigate";
            this.panelNavigate.Size = new System.Drawing.Size(488, 48);
            this.panelNavigate.TabIndex = 2;
            this.panelNavigate.DoubleClick += new System.EventHandler(this.panelNavigate_DoubleClick);
            // 
            // separatorPanel3
            // 
            this.separatorPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorPanel3.Location = new System.Drawing.Point(0, 0);
            this.separatorPanel3.Name = "separatorPanel3";
            this.separatorPanel3.Size = new System.Drawing.Size(488, 4);
            this.separatorPanel3.TabIndex = 37;
            // 
            // labelInfo
            // 
            this.labelInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelInfo.ImageIndex = 9;
            this.labelInfo.ImageList = this.imageList1;
            this.labelInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelInfo.Location = new System.Drawing.Point(16, 16);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(24, 23);
            this.labelInfo.TabIndex = 6;
            this.labelInfo.Click += new System.EventHandler(this.labelInfo_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonForward.Location = new System.Drawing.Point(368, 16);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(96, 24);
            this.buttonForward.TabIndex = 1;
            this.buttonForward.Text = "Next >>";
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonBack.Location = new System.Drawing.Point(264, 16);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(96, 24);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "<< Back";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // openFileDialogLoadAddIn
            // 
            this.openFileDialogLoadAddIn.DefaultExt = "exe";
            this.openFileDialogLoadAddIn.Filter = "Executable (*.exe)|*.exe";
            this.openFileDialogLoadAddIn.InitialDirectory = ".";
            // 
            // saveFileDialogSaveAddIn
            // 
            this.saveFileDialogSaveAddIn.DefaultExt = "exe";
            this.saveFileDialogSaveAddIn.Filter = "Executable (*.exe)|*.exe";
            this.saveFileDialogSaveAddIn.InitialDirectory = ".";
            // 
            // openFileDialogFileSetup
            // 
            this.openFileDialogFileSetup.Filter = "all files (*.*)|*.*";
            this.openFileDialogFileSetup.InitialDirectory = ".";
            this.openFileDialogFileSetup.Multiselect = true;
            this.openFileDialogFileSetup.ShowReadOnly = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(480, 0);
            this.ClientSize = new System.Drawing.Size(488, 365);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelNavigate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DranoNor";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPageStart.ResumeLayout(false);
            this.tabPageStart.PerformLayout();
            this.tabPageAllg.ResumeLayout(false);
            this.tabPageAllg.PerformLayout();
            this.tabPageDateien.ResumeLayout(false);
            this.cmsFileSetup2.ResumeLayout(false);
            this.cmsFileSetup.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.tabPageRegistry.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.cmsRegistrySetup2.ResumeLayout(false);
            this.cmsRegistrySetup.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabPageCreate.ResumeLayout(false);
            this.tabPageCreate.PerformLayout();
            this.tabPageDoAddIn.ResumeLayout(false);
            this.panelDoAddIn.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelNavigate.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		//
		// Events
		//
		private void Form1_Load(object sender, System.EventArgs e)
		{
            // The tab headers are hidden by moving the control up by their height and growing it
            // by the same amount, so pages change only through code. Checking Top == 0 keeps a
            // second run of Form1_Load, from panelNavigate_DoubleClick, from shifting it again.
            if (tabControl1.Top == 0)
            {
                tabControl1.Top = -tabControl1.ItemSize.Height;
                tabControl1.Height += tabControl1.ItemSize.Height;
            }
            // Must be subscribed before the null check on PerformAutoStartEvent further down,
            // otherwise auto start never fires.
            this.PerformAutoStartEvent += new PerformAutoStartEventHandler(this.Form1_PerformAutoStartEvent);
            Exception loadExc = null;
            // If the running executable carries add-in data, the form becomes an install/uninstall
            // dialog only. Otherwise it runs as the wizard.
            if (myAddIn.IsThisAnAddIn(Application.ExecutablePath))
			{
                // AddIn nur installieren oder deinstallieren
                panelNavigate.Visible = false;
				// Disabling the strips keeps both trees and both lists from being edited if the
				// wizard pages are later opened through panelDoAddIn_DoubleClick.
				cmsFileSetup.Enabled = false;
				cmsFileSetup2.Enabled = false;
				cmsRegistrySetup.Enabled = false;
				cmsRegistrySetup2.Enabled = false;
				tabControl1.Visible = false;
                // Moves panelDoAddIn out of its tab page onto the form itself, because tabControl1
                // is hidden in this mode.
                this.Controls.Add(panelDoAddIn);
                // A fixed height that fits panelDoAddIn alone, because the tab control and the
                // navigation row are both hidden in this mode.
                this.Height = 252;
                ReadOnlyAddIn = true;
                // The radio buttons are set before the data loads, so an automatic start clicks
                // Start with the operation chosen on the command line already selected.
                radioButtonInstall.Checked = !uninstallMode;
                radioButtonUninstall.Checked = uninstallMode;
                // A non-zero result means the data could not be loaded. Start and both radio
                // buttons stay disabled, so Cancel is the only action left.
                if (myAddIn.LoadAddInData(Application.ExecutablePath, false, true, out loadExc) != 0)
                {
                    buttonStartSetup.Enabled = false;
                    this.Text = "AddIn";
                    radioButtonInstall.Enabled = false;
                    radioButtonUninstall.Enabled = false;
                    buttonCancel.Focus();
                }
                else
                {
                    // The window title becomes the executable's name without its extension, e.g.
                    // "Setup.exe" shows as "Setup".
                    this.Text = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
                    radioButtonInstall.Enabled = true;
                    radioButtonUninstall.Enabled = true;
                    buttonStartSetup.Enabled = true;
                    buttonCancel.Focus();
                    // The handler subscribed above makes PerformAutoStartEvent non-null here, so
                    // in practice autoStart alone decides whether the setup starts by itself.
                    if (autoStart != Form1.ASNoAutoStart && PerformAutoStartEvent != null)
                    {
                        // Hidden modes never show the window. The install then runs with message
                        // boxes filtered according to SetAutoStart. A hidden window has no taskbar
                        // entry; ShowInTaskbar is left alone, since changing it recreates the
                        // window and, under Mono, runs Load again.
                        if ((autoStart == Form1.ASShowErrors) ||
                            (autoStart == Form1.ASShowNothing))
                        {
                            this.Visible = false;
                        }
                        // Queued rather than called, so the Start click runs from the message loop
                        // after Load has returned.
                        this.BeginInvoke(PerformAutoStartEvent);
                    }
                }
            }
			else
			{
                // With the growth from above, the bottom anchor shrinks the tab control back. With
                // the designed 21 px header it keeps its 317 px height at Top -21, and the form
                // loses only the hidden header strip.
                // Off while shrinking: Mono would size the scroll area from the old layout.
                this.AutoScroll = false;
                this.Height = this.Height - tabControl1.ItemSize.Height;
                this.AutoScroll = true;
                // An existing config file means headless creation: the add-in is built and the
                // form closes from inside Load. settingsPath stays empty, so no settings are
                // written on closing.
                if(File.Exists(configFile))
                {
                    // The parameterless constructor leaves configFile as "", and File.Exists
                    // returns false for that, so the interactive wizard starts.
                    this.Form1_PerformCreateAddInEvent();
                }
                else
                {
                    // The settings file lives under the common application data folder, so all
                    // users of the machine share the same remembered folders.
                    settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Contoso\\MotionStudio\\AddIn");
                    addInSettings = Settings.LoadSettings(Path.Combine(settingsPath, settingsFileName));
                    openFileDialogLoadAddIn.InitialDirectory = addInSettings.OpenAddInPath;
                    saveFileDialogSaveAddIn.InitialDirectory = addInSettings.SaveAddInPath;
                    openFileDialogFileSetup.InitialDirectory = addInSettings.OpenFilePath;
                    folderBrowserFileSetup.SelectedPath = addInSettings.OpenFolderPath;
                    // Start is the first page. MyRefreshForm then turns Back off and Next on.
                    tabControl1.SelectedIndex = Form1.TpStart;
                    MyRefreshForm();
                    buttonForward.Focus();
                }
            }
		}

		//
		// TreeView Files
		//
		private void InitializeFileTreeView()
		{
			TreeNode tn;
			// A new list on every call, so type nodes detached by an earlier UpdateTreeViewFiles
			// are dropped together with anything entered under them.
			alIxsatoNodes = new ArrayList();
			treeViewFiles.Nodes.Clear();
			tn = new TreeNode(Tools.FolderRoot, imageHardDisk, imageHardDisk);
			// The root tag's node path is its own text and its add-in path is empty. AddPathToTree
			// builds every child path from these two values.
			tn.Tag = new FileSystemTag2(NodeDataTag.NodeTyp.TypRoot, tn.Text, tn.Text, "");
			treeViewFiles.Nodes.Add(tn);
			// Starts at 1, so CommonFolders[0] never appears under the root node.
			for (int i = 1; i < Tools.CommonFolders.GetLength(0); i++)
			{
				tn = new TreeNode(Tools.CommonFolders[i], imageClosedFolder, imageOpenFolder);
                // Main nodes made here get the bare folder name as add-in path, e.g. "X" rather
                // than "\X", so their children created by AddPathToTree get paths such as "X\sub".
                tn.Tag = new FileSystemTag2(NodeDataTag.NodeTyp.TypMain, tn.Text,
                    Tools.FolderRoot + "\\" + tn.Text, tn.Text);
                // The tooltip shows the real folder that Tools.GetSpecialFolder resolves for this
                // folder name.
                tn.ToolTipText = Tools.GetSpecialFolder(tn.Text);
                treeViewFiles.Nodes[0].Nodes.Add(tn);
			}
			// These nodes are not added to the tree here. Only UpdateTreeViewFiles attaches the
			// one that matches the chosen add-in type.
			for (int i = 0; i < Tools.IxsatoFolders.GetLength(0); i++)
			{
				tn = new TreeNode(Tools.IxsatoFolders[i], imageClosedFolder, imageOpenFolder);
                tn.Tag = new FileSystemTag2(NodeDataTag.NodeTyp.TypMain, tn.Text,
                    Tools.FolderRoot + "\\" + tn.Text, tn.Text);
                tn.ToolTipText = Tools.GetSpecialFolder(tn.Text);
                alIxsatoNodes.Add(tn);
			}
			// Only the root and the common folders exist at this point, so expanding all shows one
			// level of folders.
			treeViewFiles.ExpandAll();
		}
        //
		// TreeView Registry
		//
		private void InitializeRegistryTreeView()
		{
			TreeNode tn;
			treeViewReg.Nodes.Clear();
			// The registry root uses the registry icon for both states. Its tag type TypRoot makes
			// AddPathToTree give main type to the keys directly below it.
			tn = new TreeNode(Tools.RegistryRoot, imageRegistry, imageRegistry);
			tn.Tag = new RegistryTag2(NodeDataTag.NodeTyp.TypRoot, tn.Text, tn.Text, "");
			treeViewReg.Nodes.Add(tn);
			for (int i = 0; i < Tools.CommonRegKeys.GetLength(0); i++)
			{
				tn = new TreeNode(Tools.CommonRegKeys[i], imageClosedFolder, imageOpenFolder);
                tn.Tag = new RegistryTag2(NodeDataTag.NodeTyp.TypMain, tn.Text,
                    Tools.RegistryRoot + "\\" + tn.Text, tn.Text);
				treeViewReg.Nodes[0].Nodes.Add(tn);
			}
            // Preset registry branches. AddPathToTree reuses the existing main key node and
            // creates the rest below it.
            AddPathToTree(treeViewReg.Nodes[0], @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths", typeof(RegistryTag2));
            AddPathToTree(treeViewReg.Nodes[0], @"HKEY_CURRENT_USER\Software\Contoso", typeof(RegistryTag2));
            // Expand opens only the root's own level, so the preset branches added above stay
            // collapsed.
            treeViewReg.Nodes[0].Expand();
		}

		//
		// Button- und CheckBox-Events
		//
		private void radioButtonExist_CheckedChanged(object sender, System.EventArgs e)
		{
			// The two start radio buttons share a group, so this runs both when Exist is checked
			// and when it is unchecked, and the path picker follows it.
			tbProjektName.Enabled = radioButtonExist.Checked;
			buttonProjektName.Enabled = radioButtonExist.Checked;
		}

		private void buttonProjektName_Click(object sender, System.EventArgs e)
		{
			if (openFileDialogLoadAddIn.ShowDialog() == DialogResult.OK)
			{
				tbProjektName.Text = openFileDialogLoadAddIn.FileName;
                // Remembers the folder for the next dialog. Form1_FormClosing persists it to the
                // settings file.
                openFileDialogLoadAddIn.InitialDirectory = Path.GetDirectoryName(openFileDialogLoadAddIn.FileName);
                // Keeping only the file name means the next dialog opens in the remembered folder
                // with the last name already filled in.
                openFileDialogLoadAddIn.FileName = Path.GetFileName(openFileDialogLoadAddIn.FileName);
			}
		}

		private void Version_Leave (object sender, System.EventArgs e)
		{
			TextBox tbActual;
			try
			{
				// All four version boxes share this handler. A sender that is not a TextBox fails
				// the cast, leaves tbActual null and is ignored.
				tbActual = (TextBox)sender;
			}
			catch
			{
				tbActual = null;
            }
			if (tbActual != null)
			{
				// Each version field is either "*" or an unsigned 32-bit number. Re-formatting
				// normalises the text, e.g. "007" becomes "7". Empty, negative or overflowing
				// input throws and keeps the focus in the field.
				if (tbActual.Text != "*")
				{
					try
					{
						UInt32 val = Convert.ToUInt32(tbActual.Text);
						tbActual.Text  = val.ToString();
					}
					catch
					{
						Tools.ShowMessageBox("Please enter a correct version number",
							"Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1,
							MessageBoxOptions.ServiceNotification);
						tbActual.SelectAll();
						// Selecting the text first means the wrong value is replaced as soon as
						// the user types into the field again.
						tbActual.Focus();
					}
				}
			}
		}

		private void miCreateSub_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt;
			// The folder input type lets InputBox check the entry as a folder name. The result is
			// placed below whichever node is selected when the menu is used.
			InputBox frmInput = new InputBox("Input", "Please enter foldername",
				InputBox.InputTyp.FolderInput);
			dlgrslt = frmInput.ShowDialog(this);
			if (dlgrslt == DialogResult.OK)
			{
				if (frmInput.InputText != "")
				{
					// The input may contain several path levels, and AddPathToTree creates one
					// node per level.
					AddPathToTree(treeViewFiles.SelectedNode, frmInput.InputText, typeof(FileSystemTag2));
					treeViewFiles.SelectedNode.ExpandAll();
				}
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// after its text has been read.
			frmInput.Dispose();
		}

		private void miAddFolderStructure_Click(object sender, System.EventArgs e)
		{
            TreeNode tn;
            // Captured before the dialog opens. Every folder found is placed relative to this
            // node.
            TreeNode actualNode = treeViewFiles.SelectedNode;
			DialogResult dlgrslt = folderBrowserFileSetup.ShowDialog();
			if (dlgrslt == DialogResult.OK)
			{
				string text;
				FileSystemTag2 fst;
				// The folder list includes the selected folder itself. Stripping its path gives
				// the path relative to it, e.g. selected C:\Data and folder C:\Data\bin give
				// "\bin". An empty result means the selected folder, whose files go to the current
				// node.
				ArrayList folders = AddIn.MyGetDirectories(folderBrowserFileSetup.SelectedPath);
				for (int i = 0; i < folders.Count; i++)
				{
					text = folders[i].ToString();
					text = text.Replace(this.folderBrowserFileSetup.SelectedPath, "");
					if (text != "")
					{
						// The relative path, e.g. "\bin\obj", is split into levels, and tn
						// receives the deepest node, here obj, whose tag takes that folder's
						// files.
						AddPathToTree(actualNode, text, out tn, typeof(FileSystemTag2));
					}
					else
					{
						tn = actualNode;
                    }
                    // Directory.GetFiles is not recursive here. Subfolders are covered because
                    // each one is its own entry in folders.
                    ArrayList files = new ArrayList(Directory.GetFiles(folders[i].ToString()));
                    // For a node that already existed, this is the same tag that earlier additions
                    // filled, so new files are added to its lists.
                    fst = (FileSystemTag2)tn.Tag;
					for (int j = 0; j < files.Count; j++)
					{
						// The uninstall flag is taken from the checkbox at the moment the file is
						// added, not when the add-in is built.
						fst.AddAddFiles(files[j].ToString(), cbFileUninstall.Checked);
					}
                    // The list is rebuilt after each folder, so at the end it shows the last
                    // folder's files, not those of the selected node.
                    MyRefreshListViewFiles(fst);
				}
				// The selection has not changed, so this expands the node that received the folder
				// structure, including the new levels.
				treeViewFiles.SelectedNode.ExpandAll();
			}
		}

		private void miAddFile_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt = openFileDialogFileSetup.ShowDialog();
			// FileNames is read before the result check but used only on OK.
			string[] files = openFileDialogFileSetup.FileNames;

			if (dlgrslt == DialogResult.OK)
			{
				// The context menu disables this item on the root node, so the selected node is a
				// main or sub folder.
				FileSystemTag2 fst = (FileSystemTag2)treeViewFiles.SelectedNode.Tag;
				for (int i = 0; i < files.Length; i++)
				{
					fst.AddAddFiles(files[i], cbFileUninstall.Checked);
				}
				MyRefreshListViewFiles(fst);
                // With several files selected, FileName is the first of them, so the next dialog
                // starts in that file's folder.
                openFileDialogFileSetup.InitialDirectory = Path.GetDirectoryName(openFileDialogFileSetup.FileName);
                openFileDialogFileSetup.FileName = Path.GetFileName(openFileDialogFileSetup.FileName);
				
			}
		}

		private void miRemoveFile_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt;
			InputBox frmInput = new InputBox("Input", "Please enter filename (don't forget file extension)",
				InputBox.InputTyp.FileInput);
			dlgrslt = frmInput.ShowDialog(this);
			if (dlgrslt == DialogResult.OK)
			{
				if (frmInput.InputText != "")
				{
					FileSystemTag2 fst = (FileSystemTag2)treeViewFiles.SelectedNode.Tag;
					// Stored in the tag's ListDelFiles under the typed name only.
					// MyRefreshListViewFiles lists it with the minus icon and "-" as its source.
					fst.AddDelFiles(frmInput.InputText);
					MyRefreshListViewFiles(fst);
				}
			}
			frmInput.Dispose();
		}

		private void miDeleteItem_Click(object sender, System.EventArgs e)
		{
			TreeNode tn = treeViewFiles.SelectedNode;
			// Selecting the parent first keeps SelectedNode off the removed node, and AfterSelect
			// refreshes the list for the parent. Delete is enabled only for sub nodes, so Parent
			// is never null here.
			treeViewFiles.SelectedNode = tn.Parent;
			// Removing the node discards its tag and all child nodes, so none of their entries
			// reach GetAllFileTags when the add-in is built.
			tn.Remove();
		}

		/// <summary>
		/// Rebuilds the file list of one folder tag: files to add first, then files to remove. The
		/// Source column shows "AddIn" for files already stored in a loaded add-in, otherwise their
		/// path on disk.
		/// </summary>
		private void MyRefreshListViewFiles(FileSystemTag2 fst)
        {
            FileSystemTag2.AddInFile af;
            string fileName;
            string fileSource;
			int col2Width = 50;
			int col3Width = 100;
            SizeF stringSize;
            // Text widths are measured with the form's Graphics and the list's font. The object is
            // disposed after EndUpdate.
            Graphics gf = CreateGraphics();
            ListViewItem lvi;
            // BeginUpdate holds repainting until EndUpdate, so the clear and the refill show up as
            // one change.
            listViewFiles.BeginUpdate();
            listViewFiles.Items.Clear();

			for (int i = 0; i < fst.ListAddFiles.Count; i++)
			{
				af = fst.ListAddFiles[i];
                fileName = af.FileName;
                if (af.FileLoaded)
                {
                    fileSource = "AddIn";
                }
                else
                {
                    fileSource = af.FullFileName;
                }
                lvi = new ListViewItem(fileName, imagePlus);
				if (af.Uninstall)
				{
					// The trash state image marks a file that is removed again on uninstall.
					lvi.StateImageIndex = imageTrash;
                }
                else
                {
                    lvi.Checked = false;
                }
                lvi.SubItems.Add(fileSource);
				listViewFiles.Items.Add(lvi);
				// Spaltenbreite anpassen wenn nötig
				stringSize = gf.MeasureString(fileName, listViewFiles.Font);
				// Measured widths are truncated, e.g. a name measuring 120.7 px counts as 120, and
				// the name column then becomes 150 px with the icon margin.
				if ((int)stringSize.Width > col2Width)
					col2Width = (int)stringSize.Width;
				stringSize = gf.MeasureString(fileSource, listViewFiles.Font);
				if ((int)stringSize.Width > col3Width)
					col3Width = (int)stringSize.Width;
			}
			for (int i = 0; i < fst.ListDelFiles.Count; i++)
			{
				fileName = fst.ListDelFiles[i].ToString();
                lvi = new ListViewItem(fileName, imageMinus);
				lvi.Checked = false;
                // Removal rows have no source, and only their name width is measured.
                lvi.SubItems.Add("-");
                listViewFiles.Items.Add(lvi);
				// Spaltenbreite anpassen wenn nötig
				stringSize = gf.MeasureString(fileName, listViewFiles.Font);
				if ((int)stringSize.Width > col2Width)
					col2Width = (int)stringSize.Width;
			}
            // Columns start at 50 and 100 px and grow to the widest measured text. The name column
            // gets 30 px extra for the icon.
            colHeaderFileName.Width = col2Width + 30;
            colHeaderSource.Width = col3Width;
            listViewFiles.EndUpdate();
			gf.Dispose();
        }

		private void treeViewFiles_MouseDown(object sender, MouseEventArgs e)
		{
			// Selects the node under the mouse for any button, so a right-click context menu acts
			// on that node rather than the previous selection.
			TreeNode tn = treeViewFiles.GetNodeAt(e.X, e.Y);
			if (tn != null)
			{
				treeViewFiles.SelectedNode = tn;
			}
		}

		private void treeViewFiles_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Every node in treeViewFiles must carry a FileSystemTag2, otherwise this cast throws.
			MyRefreshListViewFiles((FileSystemTag2)treeViewFiles.SelectedNode.Tag);
		}

		private void cmsFileSetup_Opened(object sender, System.EventArgs e)
		{
			// treeViewFiles_MouseDown has already selected the node under the mouse, so the
			// enabled items match that node. CheckTabPage makes sure a node is selected before
			// this page opens.
			FileSystemTag2 fst = (FileSystemTag2)treeViewFiles.SelectedNode.Tag;
			switch (fst.NType)
			{
				case NodeDataTag.NodeTyp.TypRoot:
					miCreateSub.Enabled = false;
					miAddFolderStructure.Enabled = false;
					miAddFile.Enabled = false;
					miRemoveFile.Enabled = false;
					miDeleteItem.Enabled = false;
					break;
				case NodeDataTag.NodeTyp.TypMain:
					miCreateSub.Enabled = true;
					miAddFolderStructure.Enabled = true;
					miAddFile.Enabled = true;
					miRemoveFile.Enabled = true;
					miDeleteItem.Enabled = false;
					break;
				case NodeDataTag.NodeTyp.TypSub:
					miCreateSub.Enabled = true;
					miAddFolderStructure.Enabled = true;
					miAddFile.Enabled = true;
					miRemoveFile.Enabled = true;
					miDeleteItem.Enabled = true;
					break;	
			}
		}

		private void cmsFileSetup2_Opened(object sender, System.EventArgs e)
		{
			if (listViewFiles.SelectedItems != null)
			{
				if (listViewFiles.SelectedItems.Count > 0)
				{
					miDeleteItem2.Enabled = true;
				}
				else
				{
					miDeleteItem2.Enabled = false;
				}
			}
			// The add items follow the tree node, not the list selection. Files cannot be attached
			// to the root node.
			FileSystemTag2 fst = (FileSystemTag2)treeViewFiles.SelectedNode.Tag;
			switch (fst.NType)
			{
				case NodeDataTag.NodeTyp.TypRoot:
					miAddFile2.Enabled = false;
					miRemoveFile2.Enabled = false;
					break;
				case NodeDataTag.NodeTyp.TypMain:
				case NodeDataTag.NodeTyp.TypSub:
					miAddFile2.Enabled = true;
					miRemoveFile2.Enabled = true;
					break;
            }
			// The Uninstall submenu needs selected rows, because SetFilesUnistallMode acts only on
			// the selected entries.
			if (listViewFiles.SelectedItems.Count > 0)
			{
				miUninstall.Enabled = true;
			}
			else
			{
				miUninstall.Enabled = false;
			}
        }

		private void miDeleteItem2_Click(object sender, System.EventArgs e)
		{
			FileSystemTag2 fst;
			ListView.SelectedListViewItemCollection slvic = listViewFiles.SelectedItems;
			fst = (FileSystemTag2)treeViewFiles.SelectedNode.Tag;
			if (slvic != null && fst != null)
			{
				// Removing an item changes SelectedItems, so the loop always takes the first
				// selected item and re-reads the collection. Entries are matched by their
				// displayed name.
				while (slvic.Count != 0)
				{
					fst.DeleteFileEntryFromTag(slvic[0].Text);
					listViewFiles.Items.Remove(slvic[0]);
					slvic = listViewFiles.SelectedItems;
				}
				// Rebuilding from the tag makes the list show what the tag still holds rather than
				// what was taken out of the view.
				MyRefreshListViewFiles(fst);
			}
		}

		private void SetFilesUnistallMode (bool mode)
		{
			FileSystemTag2 fst;
			ListView.SelectedListViewItemCollection slvic = listViewFiles.SelectedItems;
			fst = (FileSystemTag2)treeViewFiles.SelectedNode.Tag;
			if (slvic != null && fst != null)
			{
				for (int i = 0; i < slvic.Count; i++)
				{
					// Entries are matched by the displayed file name. The rows keep their
					// selection until the rebuild below clears and refills the list.
					fst.SetFilesUninstallMode(slvic[i].Text, mode);
				}
				MyRefreshListViewFiles(fst);
			}
		}

		private void miUninst_Click(object sender, System.EventArgs e)
		{
			SetFilesUnistallMode(true);
		}

		private void miNotUninst_Click(object sender, System.EventArgs e)
		{
			SetFilesUnistallMode(false);
		}

		private void treeViewReg_MouseDown(object sender, MouseEventArgs e)
		{
			// Same right-click selection as in the file tree, so the registry context menu acts on
			// the key under the mouse.
			TreeNode tn = treeViewReg.GetNodeAt(e.X, e.Y);
			if (tn != null)
			{
				treeViewReg.SelectedNode = tn;
			}
		}

		private void treeViewReg_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Every node in treeViewReg must carry a RegistryTag2, otherwise this cast throws.
			MyRefreshListViewReg((RegistryTag2)treeViewReg.SelectedNode.Tag);
		}

		/// <summary>
		/// Rebuilds the value list for one key tag in a fixed order: strings, DWORDs, binaries,
		/// then values to delete. The columns are sized afterwards from all rows.
		/// </summary>
		private void MyRefreshListViewReg(RegistryTag2 rt)
		{
			RegistryTag2.AddInRegString ars;
			RegistryTag2.AddInRegDword ard;
			RegistryTag2.AddInRegBinary arb;
			int col2Width = 70;
			int col3Width = 40;
			int col4Width = 130;
			// Only the value column has a cap. The name and type columns grow to their widest
			// text.
			int MAXCOL2WIDTH = 350;
			SizeF stringSize;
			Graphics gf = CreateGraphics();
			ListViewItem lvi;
			listViewReg.BeginUpdate();
			listViewReg.Items.Clear();

            for (int i = 0; i < rt.AddString.Count; i++)
            {
                ars = rt.AddString[i];
                lvi = new ListViewItem(ars.Name, imageRegString);
                if(ars.Uninstall)
                {
                    lvi.StateImageIndex = imageTrash;
                }
                else
                {
                    lvi.Checked = false;
                }
                lvi.SubItems.Add(Tools.TypeStrString);
                lvi.SubItems.Add(ars.Value);
                listViewReg.Items.Add(lvi);
            }
            for (int i = 0; i < rt.AddDword.Count; i++)
            {
                ard = rt.AddDword[i];
                // DWORD values share the binary icon. Only string values use the string icon.
                lvi = new ListViewItem(ard.Name, imageRegBinary);
                if (ard.Uninstall)
                {
                    lvi.StateImageIndex = imageTrash;
                }
                else
                {
                    lvi.Checked = false;
                }
                lvi.SubItems.Add(Tools.TypeStrDword);
				// DWORD values are shown in hex and decimal, e.g. 255 becomes "0x000000ff (255)".
				lvi.SubItems.Add("0x" + ard.Value.ToString("x8") + " (" + ard.Value.ToString()+")");
                listViewReg.Items.Add(lvi);
            }
            for (int i = 0; i < rt.AddBinary.Count; i++)
            {
                arb = rt.AddBinary[i];
                lvi = new ListViewItem(arb.Name, imageRegBinary);
                if (arb.Uninstall)
                {
                    lvi.StateImageIndex = imageTrash;
                }
                else
                {
                    lvi.Checked = false;
                }
                lvi.SubItems.Add(Tools.TypeStrBinary);
                lvi.SubItems.Add(Tools.GetHexString(arb.Value));
                listViewReg.Items.Add(lvi);
            }
            for (int i = 0; i < rt.DelValue.Count; i ++)
			{
				// Values to delete show "-" in both the type column and the value column.
				lvi=new ListViewItem(rt.DelValue[i].ToString(), imageMinus);
				lvi.SubItems.Add("-");
				lvi.SubItems.Add("-");
				listViewReg.Items.Add(lvi);
			}
			// Spaltenbreite anpassen wenn nötig
			for (int i = 0; i < listViewReg.Items.Count; i ++)
			{
				// Unlike the file list, widths are measured over all rows after they have been
				// added, reading the type text from SubItems[1] and the value text from
				// SubItems[2].
				lvi = listViewReg.Items[i];
				stringSize = gf.MeasureString(lvi.Text, listViewReg.Font);
				if ((int)stringSize.Width > col2Width)
					col2Width = (int)stringSize.Width;
				stringSize = gf.MeasureString(lvi.SubItems[1].Text, listViewReg.Font);
				if ((int)stringSize.Width > col3Width)
					col3Width = (int)stringSize.Width;
				stringSize = gf.MeasureString(lvi.SubItems[2].Text, listViewReg.Font);
				if ((int)stringSize.Width > col4Width)
					col4Width = (int)stringSize.Width;
			}
            colHeaderName.Width = col2Width + 30;
            colHeaderTyp.Width = col3Width + 10;
            if (col4Width > MAXCOL2WIDTH)
				col4Width = MAXCOL2WIDTH;
            // Example: a value measuring 420 px is capped to 350, and the column becomes 360 px.
            // One measuring 90 px stays at the minimum of 130 plus 10.
            colHeaderValue.Width = col4Width + 10;
            listViewReg.EndUpdate();
			gf.Dispose();
		}

		private void cmsRegistrySetup_Opened(object sender, System.EventArgs e)
		{
			// In a read-only add-in the whole menu stays disabled. On the root, nothing can be
			// added or deleted. Main keys allow adds but cannot be deleted.
			if (!ReadOnlyAddIn)
			{
				cmsRegistrySetup.Enabled = true;
				RegistryTag2 rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
				switch (rt.NType)
				{
					case NodeDataTag.NodeTyp.TypRoot:
						cmsRegistrySetup.Enabled = false;
						miDelItem.Enabled=false;
						break;
					case NodeDataTag.NodeTyp.TypMain:
						cmsRegistrySetup.Enabled = true;
						miDelItem.Enabled=false;
						break;
					case NodeDataTag.NodeTyp.TypSub:
						cmsRegistrySetup.Enabled = true;
						miDelItem.Enabled=true;
						break;
				}
			}
			else
			{
				cmsRegistrySetup.Enabled = false;
			}
		}

		private void miCreateSubKey_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt;
			InputBox frmInput = new InputBox("Input", "Please enter Registry-Key",
				InputBox.InputTyp.RegistryKeyInput);
			dlgrslt = frmInput.ShowDialog(this);
			if (dlgrslt == DialogResult.OK)
			{
				if (frmInput.InputText != "")
				{
					// The input may hold several levels, e.g. "A\B" creates A below the selected
					// key and B below A, and reuses any level that already exists.
					AddPathToTree(treeViewReg.SelectedNode, frmInput.InputText, typeof(RegistryTag2));
					treeViewReg.SelectedNode.ExpandAll();
				}
			}
			frmInput.Dispose();
		}

		private void miDelItem_Click(object sender, System.EventArgs e)
		{
			TreeNode tn = treeViewReg.SelectedNode;
			// The parent is selected first so AfterSelect refreshes the list for it. The menu
			// allows deleting only sub keys, which always have a parent.
			treeViewReg.SelectedNode = tn.Parent;
			tn.Remove();
		}

		private void miAddChrStr_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt;
			RegInputBox frmInput = new RegInputBox(RegInputBox.RegistryKeyType.TypString);
			dlgrslt = frmInput.ShowDialog();
			if (dlgrslt == DialogResult.OK)
			{
                RegistryTag2 rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
                // The uninstall flag comes from cbRegKeyUninstall at the moment the value is
                // added, as with the binary and DWORD entries below.
                rt.AddAddRegStringValue(frmInput.InputRegKeyName, frmInput.InputString, cbRegKeyUninstall.Checked);
				MyRefreshListViewReg(rt);
			}
			frmInput.Dispose();
		}

		private void miAddBinVal_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt;
			RegInputBox frmInput = new RegInputBox(RegInputBox.RegistryKeyType.TypBinary);
			dlgrslt = frmInput.ShowDialog();
			if (dlgrslt == DialogResult.OK)
			{
                RegistryTag2 rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
                rt.AddAddRegBinaryValue(frmInput.InputRegKeyName, frmInput.InputBinary, cbRegKeyUninstall.Checked);
				MyRefreshListViewReg(rt);
			}
			frmInput.Dispose();
		}

		private void miAddDword_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt;
			RegInputBox frmInput = new RegInputBox(RegInputBox.RegistryKeyType.TypDword);
			dlgrslt = frmInput.ShowDialog();
			if (dlgrslt == DialogResult.OK)
			{
                RegistryTag2 rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
                // MyRefreshListViewReg shows the stored DWORD as hex and decimal.
                rt.AddAddRegDwordValue(frmInput.InputRegKeyName, frmInput.InputDword, cbRegKeyUninstall.Checked);
				MyRefreshListViewReg(rt);
			}
			frmInput.Dispose();
		}

		private void miDelVal_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgrslt;
			InputBox frmInput = new InputBox("Input", "Please enter value to delete",
				InputBox.InputTyp.StringInput);
			dlgrslt = frmInput.ShowDialog();
			if (dlgrslt == DialogResult.OK)
			{
				RegistryTag2 rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
				// The name goes into DelValue and is listed with the minus icon and "-" in the
				// type and value columns.
				rt.AddAddRegDelValue(frmInput.InputText);
				MyRefreshListViewReg(rt);
			}
			frmInput.Dispose();
		}

		private void miDelItem2_Click(object sender, System.EventArgs e)
		{
			RegistryTag2 rt;
			ListView.SelectedListViewItemCollection slvic = listViewReg.SelectedItems;
			rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
			if (slvic != null && rt != null)
			{
				while (slvic.Count != 0)
				{
					// Only the displayed value name is passed, so the tag finds the entry by name,
					// not by its type.
					rt.DeleteRegistryEntryFromTag(slvic[0].Text);
					listViewReg.Items.Remove(slvic[0]);
					slvic = listViewReg.SelectedItems;
				}
				MyRefreshListViewReg(rt);
			}
		}

		private void cmsRegistrySetup2_Opened(object sender, System.EventArgs e)
		{
			if (listViewReg.SelectedItems != null)
			{
				if (listViewReg.SelectedItems.Count > 0)
				{
					miDelItem2.Enabled = true;
				}
				else
				{
					miDelItem2.Enabled = false;
				}
			}
			// On the root key no values can be added. Main and sub keys allow all four add items.
			RegistryTag2 rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
			switch (rt.NType)
			{
				case NodeDataTag.NodeTyp.TypRoot:
					miAddChrStr2.Enabled = false;
					miAddBinVal2.Enabled = false;
					miAddDword2.Enabled = false;
					miDelVal2.Enabled = false;
					break;
				case NodeDataTag.NodeTyp.TypMain:
				case NodeDataTag.NodeTyp.TypSub:
					miAddChrStr2.Enabled = true;
					miAddBinVal2.Enabled = true;
					miAddDword2.Enabled = true;
					miDelVal2.Enabled = true;
					break;
			}
			// The Uninstall submenu needs selected rows, because SetRegistryUnistallMode acts only
			// on them.
			if (listViewReg.SelectedItems.Count > 0)
			{
				miUninstallReg.Enabled = true;
			}
			else
			{
				miUninstallReg.Enabled = false;
			}
        }

		private void SetRegistryUnistallMode (bool mode)
		{
			RegistryTag2 rt;
			ListView.SelectedListViewItemCollection slvic = listViewReg.SelectedItems;
			rt = (RegistryTag2)treeViewReg.SelectedNode.Tag;
			if (slvic != null && rt != null)
			{
				for (int i = 0; i < slvic.Count; i++)
				{
                    // Entries are matched by displayed value name. The rebuild afterwards shows
                    // the trash mark on entries flagged for uninstall.
                    rt.SetRegistryUninstallMode(slvic[i].Text, mode);
				}
				MyRefreshListViewReg(rt);
			}
		}

		private void miUninstReg_Click(object sender, System.EventArgs e)
		{
			SetRegistryUnistallMode(true);
		}

		private void miNotUninstReg_Click(object sender, System.EventArgs e)
		{
			SetRegistryUnistallMode(false);
        }

		private void buttonAddInName_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialogSaveAddIn.ShowDialog() == DialogResult.OK)
			{
				// This path is the output file that CheckTabPage passes to AddInData2, and it is
				// remembered as the next starting folder.
				tbAddInName.Text = saveFileDialogSaveAddIn.FileName;
                saveFileDialogSaveAddIn.InitialDirectory = Path.GetDirectoryName(saveFileDialogSaveAddIn.FileName);
                saveFileDialogSaveAddIn.FileName = Path.GetFileName(saveFileDialogSaveAddIn.FileName);
			}
		}

		private void tbAddInName_DoubleClick(object sender, System.EventArgs e)
		{
            // Ctrl+Shift+Alt with a double-click toggles ReadOnly, so the output path can be typed
            // instead of picked in the dialog.
            if (ModifierKeys == (Keys.Control | Keys.Shift | Keys.Alt))
			{
				tbAddInName.ReadOnly = !tbAddInName.ReadOnly;
			}
		}

		private void buttonStartSetup_Click(object sender, System.EventArgs e)
		{
			// All controls are disabled and the form repainted before the install, which blocks
			// the UI thread until it finishes.
			buttonStartSetup.Enabled = false;
			buttonCancel.Enabled = false;
			radioButtonInstall.Enabled = false;
			radioButtonUninstall.Enabled = false;
			this.Cursor = Cursors.WaitCursor;
			this.Refresh();
			bool ignoreAddInState;
			// Interactive start (ASNoAutoStart): holding Shift while clicking ignores the add-in
			// status. Command-line starts use the flag passed to the constructor.
			if (autoStart == 0)
			{
				// ModifierKeys has to equal Shift alone. Shift held together with Ctrl or Alt does
				// not ignore the status.
				if (ModifierKeys == Keys.Shift)
				{
					ignoreAddInState = true;
				}
				else
				{
					ignoreAddInState = false;
				}
			}
			else
			{
				ignoreAddInState = ignoreAddInStatus;
			}
			// Runs on the UI thread. The disabled controls and the wait cursor stay until Close.
			DoAddIn(ignoreAddInState);
			// The form closes after every outcome. The result is left only in errorCode.
			this.Close();
		}

		private void DoAddIn(bool ignoreAddInState)
		{
			int retVal;
			DialogResult dlgrslt;
			if (radioButtonInstall.Checked)
			{
				// The checked radio button picks the operation, and both stay disabled during the
				// run, so the choice cannot change between the call and the messages below.
				retVal = myAddIn.InstallThisAddIn(ignoreAddInState);
			}
			else
			{
				retVal = myAddIn.UninstallThisAddIn(ignoreAddInState);
			}
			// 0 means success. 1 means already installed when installing, or not installed when
			// uninstalling; both keep errorCode at noError. Any other value is a failure. Every
			// message passes through Tools.ShowMessageBox, whose output depends on the option set
			// in SetAutoStart.
			switch (retVal)
			{
                case 0:
                    
                    Form1.errorCode = Form1.noError;
                    
                    // The same radio button also picks the success text.
                    if(radioButtonInstall.Checked)
                        Tools.ShowMessageBox("AddIn installed SUCCESSFULLY!", "Info",
                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    else
                        Tools.ShowMessageBox("AddIn uninstalled SUCCESSFULLY!", "Info",
                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);

                    break;
				
                case 1:
					
                    Form1.errorCode = Form1.noError;
					
                    if(radioButtonInstall.Checked)
					{
						dlgrslt = Tools.ShowMessageBox("AddIn already installed!\nIgnore AddIn status and retry?", "Info", 
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
							MessageBoxDefaultButton.Button1,  MessageBoxOptions.ServiceNotification);
						if (dlgrslt== DialogResult.Yes)
						{
							// The retry runs with the status ignored, and its own result
							// overwrites errorCode.
							DoAddIn(true);
                        }
                    }
                    else
                    {
						// When uninstalling an add-in that is not installed, the user is only told
						// so. No retry is offered.
						Tools.ShowMessageBox("AddIn NOT installed!", "Info",
							MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1,  MessageBoxOptions.ServiceNotification);
                    }
                    break;
                
                default:
					
                    if (radioButtonInstall.Checked)
					{
						// Install and uninstall failures set different codes, installError (4) and
						// uninstallError (3).
						Form1.errorCode = Form1.installError;
						// The protocol file is mentioned only if it exists.
						if (System.IO.File.Exists(myAddIn.InstallProtocolFileName))
						{
							Tools.ShowMessageBox("Install AddIn FAILED!\n"+
								"For further information read protocol file ("+
								myAddIn.InstallProtocolFileName + ")", "Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Error, 
								MessageBoxDefaultButton.Button1,  MessageBoxOptions.ServiceNotification);
						}
						else
						{
							Tools.ShowMessageBox("Install AddIn FAILED!", "Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Error, 
								MessageBoxDefaultButton.Button1,  MessageBoxOptions.ServiceNotification);
						}
					}
					else
					{
						Form1.errorCode = Form1.uninstallError;
                        if (System.IO.File.Exists(myAddIn.UninstallProtocolFileName))
						{
							Tools.ShowMessageBox("Uninstall AddIn FAILED!\nFor further information read protocol file ("+
                                myAddIn.UninstallProtocolFileName + ")", "Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Error, 
								MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
						}
						else
						{
							Tools.ShowMessageBox("Uninstall AddIn FAILED!", "Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Error, 
								MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
						}
					}
					break;
			}
		}

		private void panelDoAddIn_DoubleClick(object sender, EventArgs e)
		{
			// Ctrl+Shift+Alt with a double-click opens the wizard pages to inspect the add-in.
			// radioButtonInstall is enabled only after a successful load, so this needs valid
			// add-in data.
			if((ModifierKeys == (Keys.Control | Keys.Shift| Keys.Alt) &&
				radioButtonInstall.Enabled))
			{
                // Fills the general fields and rebuilds both trees from the add-in loaded by
                // Form1_Load.
                ParseAddInData();
			
                // Mono does not anchor the hidden tab control, so it is fitted above the row here.
                tabControl1.Height = ClientSize.Height - panelNavigate.Height - tabControl1.Top;
                // 400 px window minus the hidden header strip.
                this.Height = 400 - tabControl1.ItemSize.Height;
                panelNavigate.Visible = true;
				tabControl1.Visible = true;
				// The view opens on Allgemein. MyRefreshForm keeps Back off there in read-only
				// mode, so Start cannot be reached.
				tabControl1.SelectedIndex = Form1.TpAllgemein;
                // ContextMenu is the older menu property. The ContextMenuStrip menus stay
                // attached, but Form1_Load disabled them in this mode.
                this.treeViewFiles.ContextMenu = null;
                this.listViewFiles.ContextMenu = null;
                this.treeViewReg.ContextMenu = null;
                this.listViewReg.ContextMenu = null;
                // View mode: the general fields cannot be edited, and MyRefreshForm keeps Back off
                // on Allgemein and Next off from the Registry page onward.
                cbPachtyp.Enabled = false;
                buttonProjektName.Enabled = false;
                tbKomm.ReadOnly = true;
                tbVers1.ReadOnly = true;
                tbVers2.ReadOnly = true;
                tbVers3.ReadOnly = true;
                tbVers4.ReadOnly = true;
                MyRefreshForm();
                buttonForward.Focus();
			}                
		}

		private void buttonCancel_Click (object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			// From Allgemein it steps back to Start. MyRefreshForm disables Back there for a
			// read-only add-in.
			if (tabControl1.SelectedIndex >= Form1.TpAllgemein)
			{
				// For example, from TpDateien (2) this goes to TpAllgemein (1). On TpStart (0) the
				// condition fails and nothing happens.
				tabControl1.SelectedIndex -= 1;
				MyRefreshForm();
			}
		}

		private void buttonForward_Click(object sender, System.EventArgs e)
		{
			if (CheckTabPage())
			{
				// Next never moves past TpCreate. TpDoAddIn is reached only in installer mode, and
				// on TpCreate CheckTabPage builds the add-in instead.
				if (tabControl1.SelectedIndex < (tabControl1.TabCount - 2))
				{
					// With six pages the bound is 4. From TpRegistry (3) Next goes to TpCreate
					// (4), and on TpCreate the page stays.
					tabControl1.SelectedIndex += 1;
				}
			}
			// Also runs when CheckTabPage fails or the page stays, so the button states always
			// match the current page.
			MyRefreshForm();
		}

		//
		// Methoden
		//
		private bool CheckTabPage()
		{
            // Validates the current page and prepares the next one. Next advances only when this
            // returns true.
            bool success = false;
            switch (tabControl1.SelectedIndex)
            {
                //
                // Registerkarte Start --> parsen AddIn
                //
                case Form1.TpStart:
                    if (radioButtonExist.Checked)
                    {
                        // An empty path also fails here, because File.Exists returns false for it.
                        success = File.Exists(tbProjektName.Text);
                        if (!success)
                        {
                            Tools.ShowMessageBox("Please select an existing AddIn or create a new one!",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            // The title shows the opened file until a new add-in is started, which
                            // resets it.
                            this.Text = "DranoNor  -  " + tbProjektName.Text;
                            Exception exc;
                            // On successful load, the stored data replaces the whole wizard state,
                            // including both trees.
                            if (myAddIn.LoadAddInData(tbProjektName.Text, true, true, out exc) == 0)
                            {
                                // A failed or partial parse returns false, so the wizard stays on
                                // Start and the user can pick another file.
                                success = ParseAddInData();
                            }
                            else
                            {
                                success = false;
                            }
                        }
                    }
                    else
                    {
                        // Neues AddIn erstellen
                        // Allg
                        cvAddInTyp = AddIn.AddInTyp.TypMotionStudio;
                        // Uses the AddInTyp value as the combo index, so the enum order must match
                        // the cbPachtyp item order. Setting the index also runs
                        // cbPachtyp_SelectedIndexChanged.
                        cbPachtyp.SelectedIndex = (int)cvAddInTyp;
                        // Default values for a new add-in: comment "AddIn" and "*" in all four
                        // version fields.
                        tbKomm.Text = "AddIn";
                        tbVers1.Text = "*";
                        tbVers2.Text = "*";
                        tbVers3.Text = "*";
                        tbVers4.Text = "*";
                        // Dateien
                        InitializeFileTreeView();
                        // Registry
                        InitializeRegistryTreeView();
                        this.Text = "DranoNor";
                        success = true;
                    }
                    break;

                //
                // Registerkarte Allgemein
                //
                case Form1.TpAllgemein:
                    // Attaches the folder node that matches the chosen type before the Files page
                    // is shown.
                    UpdateTreeViewFiles();
                    // The Files page handlers cast treeViewFiles.SelectedNode.Tag, so a node must
                    // be selected before that page opens.
                    if (treeViewFiles.SelectedNode == null)
                    {
                        // Nodes[0] is the file root. InitializeFileTreeView has created it either
                        // here in the new-add-in branch or through ParseAddInData.
                        treeViewFiles.SelectedNode = treeViewFiles.Nodes[0];
                    }
                    success = true;
                    break;
                //
                // Registerkarte Dateien
                //
                case Form1.TpDateien:
                    // The Registry page handlers cast treeViewReg.SelectedNode.Tag, so a node must
                    // be selected before that page opens.
                    if (treeViewReg.SelectedNode == null)
                    {
                        treeViewReg.SelectedNode = treeViewReg.Nodes[0];
                    }
                    success = true;
                    break;
                //
                // Registerkarte Registry
                //
                case Form1.TpRegistry:
                    if (radioButtonExist.Checked && tbAddInName.Text == "")
                    {
                        // For an existing add-in, the output name defaults to the loaded file, so
                        // creating overwrites it unless another name is chosen.
                        tbAddInName.Text = tbProjektName.Text;
                    }
                    success = true;
                    break;

                //
                // Registerkarte AddIn erstellen
                //
                case Form1.TpCreate:
                    if (tbAddInName.Text == "")
                    {
                        // With no name yet, the save dialog opens. If it is cancelled, the method
                        // returns before any button or the cursor has been changed.
                        buttonAddInName.PerformClick();
                        if (tbAddInName.Text == "")
                        {
                            return false;
                        }
                    }
                    // Navigation and the name button stay disabled during creation. They are
                    // re-enabled below whatever the outcome.
                    buttonBack.Enabled = false;
                    buttonForward.Enabled = false;
                    buttonAddInName.Enabled = false;
                    this.Cursor = Cursors.WaitCursor;
                    this.Refresh();
                    List<FileSystemTag2> allFileTags = new List<FileSystemTag2>();
                    List<RegistryTag2> allRegistryTags = new List<RegistryTag2>();
                    // File and registry tags are collected depth-first, each parent before its
                    // children. Collection stops at the first failure.
                    success = GetAllFileTags(treeViewFiles.Nodes[0], ref allFileTags);
                    if (success)
                    {
                        success = GetAllRegTags(treeViewReg.Nodes[0], ref allRegistryTags);
                    }
                    if (success)
                    {
                        // A fresh AddIn object receives the data, so nothing loaded earlier in
                        // myAddIn goes into the new file.
                        myAddIn = new AddIn();
                        // The output path, both tag lists, the type, the comment and the four
                        // version fields go into one AddInData2 that CreateAddIn receives.
                        AddIn.AddInData2 ad = new AddIn.AddInData2(tbAddInName.Text,
                            allFileTags, allRegistryTags,
                            cvAddInTyp,
                            tbKomm.Text,
                            tbVers1.Text,
                            tbVers2.Text,
                            tbVers3.Text,
                            tbVers4.Text);
                        // Any non-zero return counts as a failure and sets createAddInError below.
                        int retVal = myAddIn.CreateAddIn(ad);
                        if (retVal != 0)
                        {
                            success = false;
                        }
                    }
                    // Restored before any message box, so the wizard is usable again if creation
                    // failed.
                    this.Cursor = Cursors.Default;
                    buttonAddInName.Enabled = true;
                    buttonBack.Enabled = true;
                    buttonForward.Enabled = true;
                    if (success)
                    {
                        Form1.errorCode = Form1.noError;
                        string s = "AddIn successfully created";
                        Tools.ShowMessageBox(s, "Info",
                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                        // A successful creation closes the wizard. A failure keeps it open on the
                        // Create page.
                        Close();
                    }
                    else
                    {
                        Form1.errorCode = Form1.createAddInError;
                        Tools.ShowMessageBox("Creating AddIn failed.", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                    }
                    break;
                //
                // Registerkarte DoAddIn
                //
                case Form1.TpDoAddIn:
                    // Returns false, so Next does nothing on this page.
                    break;
            }
            return success;
        }

		/// <summary>
		/// Collects the tags below tn in pre-order. Each tag first loads its file contents from
		/// disk. A node without a FileSystemTag2 or a failed load stops the walk and returns false.
		/// </summary>
		private bool GetAllFileTags(TreeNode tn, ref List<FileSystemTag2> allTags)
		{
			bool retVal = true;
			TreeNode tnTmp;
			FileSystemTag2 fst;
			List<FileSystemTag2> lActTags;
			// Only the descendants of tn are collected, never tn itself. CheckTabPage passes the
			// root, so the root tag never reaches AddInData2, and type nodes held only in
			// alIxsatoNodes are not visited.
			for (int i = 0; i < tn.Nodes.Count; i ++)
			{
				tnTmp = tn.Nodes[i];
				try
				{
					fst = (FileSystemTag2)tnTmp.Tag;
				}
				catch
				{
					retVal = false;
					break;
				}
				// Files are loaded for each tag in visit order, before that node's children are
				// visited.
				retVal = fst.LoadAddFilesFromFileSystem();
				if (!retVal)
				{
					break;
				}
				allTags.Add(fst);
				if (tnTmp.Nodes.Count > 0)
				{
					// A child subtree is gathered into its own list and appended only if the whole
					// subtree succeeds. For root children A (with child X) and B, the result is A,
					// X, B.
					lActTags = new List<FileSystemTag2>();
					retVal = GetAllFileTags(tnTmp, ref lActTags);
					if (!retVal)
					{
						break;
					}
					allTags.AddRange(lActTags);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Same pre-order as GetAllFileTags, but appends straight into allTags. A tag that is not a
		/// RegistryTag2 throws instead of returning false.
		/// </summary>
		private bool GetAllRegTags(TreeNode tn, ref List<RegistryTag2> allTags)
		{
			bool retVal = true;
			TreeNode tnTmp;
			for (int i = 0; i < tn.Nodes.Count; i ++)
			{
				tnTmp = tn.Nodes[i];
				// Appended before recursing, so keys A, A\B and D come out as A, A\B, D.
				allTags.Add((RegistryTag2)tnTmp.Tag);
				if (tnTmp.Nodes.Count > 0)
				{
					retVal = GetAllRegTags(tnTmp, ref allTags);
					if (!retVal)
					{
						break;
					}
				}
			}
			// retVal only takes values from recursive calls that start at true, so this returns
			// true unless a cast throws.
			return retVal;
		}

		private void MyRefreshForm()
		{
			switch (tabControl1.SelectedIndex)
			{
				case (Form1.TpStart): // Registerkarte Start
					buttonBack.Enabled = false;
					buttonBack.Text = "<< Back";
					buttonForward.Enabled = true;
					buttonForward.Text = "Next >>";
					break;
				case (Form1.TpAllgemein): // Registerkarte Allgemein
					// Off in read-only view, so a viewed add-in cannot be left for the Start page.
					buttonBack.Enabled = !ReadOnlyAddIn;
					buttonBack.Text = "<< Back";
					buttonForward.Enabled = true;
					buttonForward.Text = "Next >>";
					break;
				case (Form1.TpDateien): // Registerkarte Dateien
					buttonBack.Enabled = true;
					buttonBack.Text = "<< Back";
					buttonForward.Enabled = true;
					buttonForward.Text = "Next >>";
					break;
				case (Form1.TpRegistry): // Registerkarte Registry
					buttonBack.Enabled = true;
					buttonBack.Text = "<< Back";
					// In read-only view Next stops at Registry, so the Create page cannot be
					// reached.
					buttonForward.Enabled = !ReadOnlyAddIn;
					buttonForward.Text = "Next >>";
					break;
				case (Form1.TpCreate): // Registerkarte Create
					buttonBack.Enabled = true;
					buttonBack.Text = "<< Back";
					buttonForward.Enabled = !ReadOnlyAddIn;
					// On the Create page Next becomes the create button, and CheckTabPage builds
					// the add-in when it is clicked.
					buttonForward.Text = "Create AddIn";
					break;
				case (Form1.TpDoAddIn): // Registerkarte DoAddIn
				default:
					// Shrinks the form by the navigation panel's height on every call that reaches
					// this branch.
					this.Height = this.Height - panelNavigate.Height;
					panelNavigate.Visible = false;
					break;
			}
			// Activate brings the form to the front, and Refresh repaints it right away with the
			// new button states.
			this.Activate();
			this.Refresh();
		}

		/// <summary>
		/// Each search string must equal a Tools.IxsatoFolders entry. Index 5 (undefined) leaves it
		/// empty, so no folder gets attached.
		/// </summary>
		private void UpdateTreeViewFiles()
		{
			string searchString = "";
			switch (cbPachtyp.SelectedIndex)
			{
				case (0):
					searchString = Tools.FolderEEInit;
					break;
				case (1):
					searchString = Tools.FolderFlashLoader;
					break;
				case (2):
					searchString = Tools.FolderMotionStudio;
					break;
				case (3):
					searchString = Tools.FolderMovitools;
					break;
				case (4):
					searchString = Tools.FolderSecos;
                    break;
				case (5):
					break;
			}
			// Updates are held until EndUpdate, so detaching and attaching appear as one redraw.
			treeViewFiles.BeginUpdate();
			TreeNode tn;
			for(int j = 0; j < treeViewFiles.Nodes[0].Nodes.Count; j ++)
			{
				for (int i = 0; i < Tools.IxsatoFolders.GetLength(0); i ++)
				{
					if (treeViewFiles.Nodes[0].Nodes[j].Text == Tools.IxsatoFolders[i])
					{
						// Detached nodes keep their children and tags in alIxsatoNodes, so switching
						// back to a type restores what was entered for it.
						treeViewFiles.Nodes[0].Nodes[j].Remove();
						break;
					}
				}
            }
			// Only the first list entry whose text equals searchString is attached. For index 2
			// that is the node named Tools.FolderMotionStudio.
			for (int i = 0; i < alIxsatoNodes.Count; i ++)
			{
				tn = (TreeNode)alIxsatoNodes[i];
				if (tn.Text == searchString)
				{
					treeViewFiles.Nodes[0].Nodes.Add(tn);
					break;
				}
			}
			treeViewFiles.EndUpdate();
		}

		/// <summary>
		/// Stops at the first tag whose path cannot be placed in a tree and returns false. The
		/// trees may be partly filled at that point.
		/// </summary>
		private bool ParseAddInData()
		{
			bool success = true;
			// The type comes from the loaded data and is used as the combo index. Setting the
			// index raises cbPachtyp_SelectedIndexChanged, which derives cvAddInTyp again from
			// that index.
			cvAddInTyp = myAddIn.PData.PTyp;
			cbPachtyp.SelectedIndex = (int)cvAddInTyp;
            tbKomm.Text = myAddIn.PData.Comment;
			tbVers1.Text = myAddIn.PData.VersDigit1;
			tbVers2.Text = myAddIn.PData.VersDigit2;
			tbVers3.Text = myAddIn.PData.VersDigit3;
			tbVers4.Text = myAddIn.PData.VersDigit4;
			// Both trees are rebuilt before the loaded tags are placed. The type folder is
			// attached later, when CheckTabPage on Allgemein calls UpdateTreeViewFiles.
			InitializeFileTreeView();
			InitializeRegistryTreeView();
			//
			// Dateien
			//
			FileSystemTag2 fst;
			for (int i = 0; i < myAddIn.PData.FileDataTags.Count; i ++)
			{
				fst = myAddIn.PData.FileDataTags[i];
				// The tag's own AddInPath decides where it goes in the tree. A path that yields no
				// levels ends the parse with false.
				success = AppendToFileTreeView(fst);
				if (!success)
				{
					return success;
				}
			}
			// Knoten der Ixsato-Commondateien mit Knoten vom TreeView synchronisieren
			success = SychronizeTreeViewAndIxsatoNodeList();
			if (!success)
			{
				return success;
			}
			// Registry
			RegistryTag2 rt;
			for (int i = 0; i < myAddIn.PData.RegistryDataTags.Count; i ++)
			{
				rt = myAddIn.PData.RegistryDataTags[i];
				success = AppendToRegistryTreeView(rt);
				if (!success)
				{
					return success;
				}
			}
			return success;
		}

		private bool AppendToFileTreeView(FileSystemTag2 fst)
		{
			bool retVal = true;
			TreeNode actTN;
			// Nodes that already exist on the path are reused. Nodes created along the way keep
			// fresh, empty tags, and only the last node gets the loaded tag.
			retVal = AddPathToTree(treeViewFiles.Nodes[0], fst.AddInPath, out actTN, typeof(FileSystemTag2));
			if (retVal)
			{
				// The loaded tag replaces the newly created one, and SetFilesLoaded makes its
				// files show "AddIn" as their source.
				fst.SetFilesLoaded();
				actTN.Tag = fst;
			}
			return retVal;
		}

		/// <summary>
		/// Loading may create type folders as direct root children. Placing those nodes in
		/// alIxsatoNodes lets UpdateTreeViewFiles detach them and attach them again with their
		/// loaded content.
		/// </summary>
		private bool SychronizeTreeViewAndIxsatoNodeList()
		{
			bool retVal = true;
			TreeNode tnTreeView;
			TreeNode tnIxsatoList;
			int i;
			for (int j = 0; j < treeViewFiles.Nodes[0].Nodes.Count; j ++)
			{
				tnTreeView = treeViewFiles.Nodes[0].Nodes[j];
				i = -1;
				for (int k = 0; k < alIxsatoNodes.Count; k ++)
				{
					tnIxsatoList = (TreeNode)alIxsatoNodes[k];
					if (tnIxsatoList.Text == tnTreeView.Text)
					{
						i = k;
						break;
					}
				}
				// Children with no match are appended. UpdateTreeViewFiles attaches only the entry
				// whose text equals its search string.
				if (i == -1)
				{
					alIxsatoNodes.Add(tnTreeView);
				}
				else
				{
					alIxsatoNodes[i] = tnTreeView;
				}
			}
			return retVal;
		}

		private bool AppendToRegistryTreeView(RegistryTag2 rt)
		{
			bool retVal = true;
			TreeNode actTN;
			retVal = AddPathToTree(treeViewReg.Nodes[0], rt.AddInPath, out actTN, typeof(RegistryTag2));
			if (retVal)
			{
				// Unlike files, loaded registry tags are not marked as loaded before they replace
				// the new node's tag.
				actTN.Tag = rt;
			}
			return retVal;
		}

		/// <summary>
		/// Walks or creates one node per path level, reusing a child whose text matches exactly, so
		/// case differences create separate nodes. Nodes directly under the root become main nodes,
		/// deeper ones sub nodes. An empty path returns false with tNode set to an unattached node
		/// that has no tag.
		/// </summary>
		private bool AddPathToTree(TreeNode actualTreeNode, string fullPath, out TreeNode tNode, System.Type typ)
		{
			bool success = true;
			TreeNode actNode = new TreeNode();
			// Tools.GetFolders supplies the path levels. This method does no splitting itself.
			ArrayList folders = Tools.GetFolders(fullPath);
			if (folders.Count == 0)
			{ // Pfad ist ungültig
				success = false;
			}
			bool bExist;
			NodeDataTag ndt;
			NodeDataTag.NodeTyp newNodeTyp;
			for (int i=0; i < folders.Count; i ++)
			{
				bExist = false;
				for (int j = 0; j < actualTreeNode.Nodes.Count; j ++)
				{// Nachschauen ob schon vorhanden
					if (actualTreeNode.Nodes[j].Text == folders[i].ToString())
					{
						actNode = actualTreeNode.Nodes[j];
						bExist = true;
						break;
					}
				}
				if (!bExist)
				{// Ordner existiert noch nicht, also neu anlegen
					actNode = new TreeNode(folders[i].ToString(), imageClosedFolder, imageOpenFolder);
					// The parent's tag must derive from NodeDataTag. Its type decides whether the
					// new node becomes a main node or a sub node.
					ndt = (NodeDataTag)actualTreeNode.Tag;
					if (ndt.NType == NodeDataTag.NodeTyp.TypRoot)
					{
						newNodeTyp = NodeDataTag.NodeTyp.TypMain;
					}
					else
					{
						newNodeTyp = NodeDataTag.NodeTyp.TypSub;
                    }
                    if (typ == (typeof(RegistryTag2)))
                    {
                        // Both paths extend the parent's by "\" and the name. Under the root,
                        // whose AddInPath is "", a node "X" gets AddInPath "\X" and NodePath
                        // "Target registry\X".
                        actNode.Tag = new RegistryTag2(newNodeTyp,
                            actNode.Text, ndt.NodePath + "\\" + actNode.Text, ndt.AddInPath + "\\" + actNode.Text);
                    }
                    else
                    {
                        actNode.Tag = new FileSystemTag2(newNodeTyp,
                            actNode.Text, ndt.NodePath + "\\" + actNode.Text, ndt.AddInPath + "\\" + actNode.Text);
                    }
					actualTreeNode.Nodes.Add(actNode);
				}
				// Descends into the node just found or created, so the next level is searched one
				// level deeper.
				actualTreeNode = actNode;
            }
			// For a non-empty path this is the deepest level, e.g. B for "A\B".
			tNode = actNode;
			return success;
		}

		private bool AddPathToTree(TreeNode actualTreeNode, string fullPath, System.Type typ)
		{
			TreeNode tn;
			// Overload for callers that need only success. The created or found node is discarded.
			return AddPathToTree(actualTreeNode, fullPath, out tn, typ);
		}

		private void cbPachtyp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The reverse of the (int)cvAddInTyp casts in CheckTabPage and ParseAddInData, so the
			// item order 0 to 4 must match those types.
			switch (cbPachtyp.SelectedIndex)
			{
				case (0):
					cvAddInTyp = AddIn.AddInTyp.TypEEinit;
					break;
				case (1):
					cvAddInTyp = AddIn.AddInTyp.TypFlashLoader;
					break;
				case (2):
					cvAddInTyp = AddIn.AddInTyp.TypMotionStudio;
					break;
				case (3):
					cvAddInTyp = AddIn.AddInTyp.TypMovitools;
					break;
				case (4):
					cvAddInTyp = AddIn.AddInTyp.TypSecos;
                    break;
				// Any index outside 0..4, including -1 with no selection, means TypUndefined.
				default:
					cvAddInTyp = AddIn.AddInTyp.TypUndefined;
					break;
            }
		}

		private void Form1_SizeChanged(object sender, System.EventArgs e)
		{
			// Repaints the whole form at once after every size change.
			this.Refresh();
		}

		private void panelNavigate_DoubleClick(object sender, System.EventArgs e)
		{
			if (ModifierKeys == (Keys.Control | Keys.Shift| Keys.Alt))
			{
				if (ReadOnlyAddIn)
				{
					// Reruns the installer-only setup from Form1_Load, leaving the view opened by
					// panelDoAddIn_DoubleClick.
					Form1_Load(sender, e);
				}
			}
		}

		private void labelInfo_Click(object sender, EventArgs e)
		{
			// Both info labels share this handler. The values come from whatever myAddIn holds at
			// the time, which CheckTabPage replaces with a new instance on creation.
			InfoBox info = new InfoBox(myAddIn.PData.Creator, myAddIn.PData.CreationDate, myAddIn.PData.ID);
			info.ShowDialog();
			info.Dispose();
		}

        private void Form1_PerformAutoStartEvent()
        {
	        buttonStartSetup.PerformClick();
        }

        private void Form1_PerformCreateAddInEvent()
        {
            // Headless creation from a config file. The result is left only in errorCode.
            int retVal = myAddIn.CreateAddIn(configFile, versionString);
            // Return value 0 means success, and any other value is reported only as
            // createAddInError.
            if (retVal == 0)
            {
                Form1.errorCode = Form1.noError;
            }
            else
            {
                Form1.errorCode = Form1.createAddInError;
            }
            // Called during Form1_Load, so the form closes without any page being shown.
            this.Close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // settingsPath is set only on the interactive wizard path in Form1_Load. Installer and
            // config-file runs never write settings.
            if (settingsPath != "")
            {
                if (addInSettings == null)
                {
                    // When no settings object exists yet, a new one is created so the current
                    // folders can still be saved.
                    addInSettings = new Settings();
                }
                addInSettings.OpenAddInPath = openFileDialogLoadAddIn.InitialDirectory;
                addInSettings.SaveAddInPath = saveFileDialogSaveAddIn.InitialDirectory;
                addInSettings.OpenFilePath = openFileDialogFileSetup.InitialDirectory;
                addInSettings.OpenFolderPath = folderBrowserFileSetup.SelectedPath;
                Settings.SaveSettings(Path.Combine(settingsPath, settingsFileName), addInSettings);
            }
        }

		private void SetAutoStart(int aStart)
		{
			// The message option is static, so it affects every message box in the process, not
			// just this form's.
			autoStart = aStart;
			// ASNoAutoStart, ASShowAll and any unknown value all show every message.
			switch (autoStart)
			{
				case (Form1.ASShowErrors):
					Tools.ShowMessageBoxOption = Tools.ShowMsgOpt.ShowErrors;
					break;
				case (Form1.ASShowNothing):
					Tools.ShowMessageBoxOption = Tools.ShowMsgOpt.ShowNothing;
					break;
				default:
					Tools.ShowMessageBoxOption = Tools.ShowMsgOpt.ShowAll;
					break;
			}
		}
	}
}
