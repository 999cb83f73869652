/*
 * XMLDataFileContent holds the sections of VarData content: four lists and eleven VDRawData
 * blocks. UploadForm is a modal dialog for choosing a COM port and a device address. Every 500 ms
 * a timer probes the device through VarDataNetWrapper to enable the upload area and choose the
 * file extension and save filter. The Upload button opens a session and runs Upload.VDAllUpload on
 * a worker thread, which reports back through ResultCallback. After the dialog closes, callers
 * read GetFileName and GetFileExtension. C_COM and C_ADD are refreshed by TestSettings before each
 * probe and upload, and C_UploadDone blocks closing while an upload runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Every field is created in the constructor, so none of them is null afterwards.
	/// </summary>
	public class XMLDataFileContent
	{
		public  ArrayList	DeviceParam;
		public  ArrayList	ParamTables;
		public  ArrayList	Shapes;
		public  ArrayList	UnkownData;
	
		public VDRawData		DeviceIdent;
		public VDRawData		PowerStack;
		public VDRawData		ControlDevice;
		public VDRawData		ProjectData;
		public VDRawData		TypSignData;
		public VDRawData		ScratchPad;
		public VDRawData		QuickMenu;
		public VDRawData		TextIPOSVariables;
		public VDRawData        IPOSInfoRegion;
		public VDRawData        CANOpenData;
		public VDRawData		EOF;

		public XMLDataFileContent ()
		{
			DeviceParam		= new ArrayList();
			ParamTables		= new ArrayList();
			Shapes			= new ArrayList();
			UnkownData		= new ArrayList();

			DeviceIdent		= new VDRawData();
			PowerStack		= new VDRawData();
			ControlDevice	= new VDRawData();
			ProjectData		= new VDRawData();
			TypSignData		= new VDRawData();
			ScratchPad		= new VDRawData();
			QuickMenu		= new VDRawData();
			TextIPOSVariables= new VDRawData();
			IPOSInfoRegion  = new VDRawData();
			CANOpenData     = new VDRawData();
			EOF				= new VDRawData();
		}
	}



	/// <summary>
	/// Zusammenfassung für Upload.
	/// </summary>
	public class UploadForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 1-based port number taken from the combo box index; it stays 1 until TestSettings first
		/// runs.
		/// </summary>
		byte	C_COM = 1;
		/// <summary>
		/// Device address, kept within 0 to 255 by the numeric control before the byte cast.
		/// </summary>
		byte	C_ADD;
		/// <summary>
		/// Target path passed to Upload and returned by GetFileName. It defaults to
		/// ApplicationPath\ONLINE and is replaced by the chosen file only when saving is enabled.
		/// </summary>
		string	C_sVD0File;
		/// <summary>
		/// "temp" until a probe classifies the device, then "vd0", "v07", "vmc", "vmd" or
		/// "unbekannt".
		/// </summary>
		string	C_sFileExtension;
		string	C_sApplicationPath;

		private System.Windows.Forms.Timer timerCheckConection;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Button buttonAbbrechen;
		private System.Windows.Forms.GroupBox groupBoxAdresse;
		private System.Windows.Forms.NumericUpDown numericUpDownAdresse;
		private System.Windows.Forms.GroupBox groupBoxPCCom;
		private System.Windows.Forms.ComboBox comboBoxPCCom;
		private System.Windows.Forms.Panel panelAnimation;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.GroupBox groupBoxUpload;
		private System.Windows.Forms.CheckBox checkBoxSpeichern;
		private System.Windows.Forms.GroupBox groupBoxSpeichern;
		private System.Windows.Forms.Button buttonSpeichern;
		private System.Windows.Forms.TextBox textBoxSpeichern;
		private System.Windows.Forms.Button buttonUpload;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// False only from the start of an upload attempt until its result is handled;
		/// UploadForm_Closing refuses to close while it is false.
		/// </summary>
		bool C_UploadDone = true;

		/// <summary>
		/// Overrides designer defaults: the address goes from 255 to 0, saving is unchecked and the
		/// text box is emptied. The timer starts last, after all settings are in place.
		/// </summary>
		public UploadForm(string sApplicationPath)
		{
			InitializeComponent();
			numericUpDownAdresse.Value = 0;
			comboBoxPCCom.SelectedIndex = 0;
			textBoxSpeichern.Text = "";
			C_sApplicationPath = sApplicationPath;
			saveFileDialog1.InitialDirectory = sApplicationPath;
			// Filter order matters: the probe picks entries by 1-based FilterIndex (1 vmd, 2 vmc,
			// 3 v07, 4 vd0).
			saveFileDialog1.Filter = "MDX-A Vardata (*.vmd)|*.vmd|MCX Vardata (*.vmc)|*.vmc|MC07 Vardata (*.v07)|*.v07|MDX-B Vardata (*.vd0)|*.vd0";
			C_sVD0File = sApplicationPath + "\\ONLINE";
			C_sFileExtension = "temp";
			checkBoxSpeichern.Checked = false;
			groupBoxSpeichern.Enabled = false;
			textBoxSpeichern.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			// Removes the 40 pixels taken by the hidden animation panel. ProtectGui adds and
			// removes the same 40, so these height changes must stay paired.
			this.Height -=40;

			timerCheckConection.Enabled = true;
		}


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UploadForm));
			this.timerCheckConection = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panelTop = new System.Windows.Forms.Panel();
			this.buttonAbbrechen = new System.Windows.Forms.Button();
			this.groupBoxAdresse = new System.Windows.Forms.GroupBox();
			this.numericUpDownAdresse = new System.Windows.Forms.NumericUpDown();
			this.groupBoxPCCom = new System.Windows.Forms.GroupBox();
			this.comboBoxPCCom = new System.Windows.Forms.ComboBox();
			this.panelAnimation = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.groupBoxUpload = new System.Windows.Forms.GroupBox();
			this.checkBoxSpeichern = new System.Windows.Forms.CheckBox();
			this.groupBoxSpeichern = new System.Windows.Forms.GroupBox();
			this.buttonSpeichern = new System.Windows.Forms.Button();
			this.textBoxSpeichern = new System.Windows.Forms.TextBox();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.panelTop.SuspendLayout();
			this.groupBoxAdresse.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdresse)).BeginInit();
			this.groupBoxPCCom.SuspendLayout();
			this.panelAnimation.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.groupBoxUpload.SuspendLayout();
			this.groupBoxSpeichern.SuspendLayout();
			this.SuspendLayout();
			// 
			// timerCheckConection
			// 
			this.timerCheckConection.Interval = 500;
			this.timerCheckConection.Tick += new System.EventHandler(this.timerCheckConection_Tick);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.buttonAbbrechen);
			this.panelTop.Controls.Add(this.groupBoxAdresse);
			this.panelTop.Controls.Add(this.groupBoxPCCom);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(392, 80);
			this.panelTop.TabIndex = 9;
			// 
			// buttonAbbrechen
			// 
			this.buttonAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAbbrechen.Location = new System.Drawing.Point(208, 16);
			this.buttonAbbrechen.Name = "buttonAbbrechen";
			this.buttonAbbrechen.Size = new System.Drawing.Size(176, 56);
			this.buttonAbbrechen.TabIndex = 8;
			this.buttonAbbrechen.Text = "Abbrechen";
			this.buttonAbbrechen.Click += new System.EventHandler(this.buttonAbbrechen_Click);
			// 
			// groupBoxAdresse
			// 
			this.groupBoxAdresse.Controls.Add(this.numericUpDownAdresse);
			this.groupBoxAdresse.Location = new System.Drawing.Point(112, 8);
			this.groupBoxAdresse.Name = "groupBoxAdresse";
			this.groupBoxAdresse.Size = new System.Drawing.Size(88, 64);
			this.groupBoxAdresse.TabIndex = 7;
			this.groupBoxAdresse.TabStop = false;
			this.groupBoxAdresse.Text = "Adresse";
			// 
			// numericUpDownAdresse
			// 
			this.numericUpDownAdresse.Location = new System.Drawing.Point(8, 24);
			this.numericUpDownAdresse.Maximum = new System.Decimal(new int[] {
																				 255,
																				 0,
																				 0,
																				 0});
			this.numericUpDownAdresse.Name = "numericUpDownAdresse";
			this.numericUpDownAdresse.Size = new System.Drawing.Size(64, 20);
			this.numericUpDownAdresse.TabIndex = 2;
			this.numericUpDownAdresse.Value = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   0});
			this.numericUpDownAdresse.Click += new System.EventHandler(this.numericUpDownAdresse_Validated);
			// 
			// groupBoxPCCom
			// 
			this.groupBoxPCCom.Controls.Add(this.comboBoxPCCom);
			this.groupBoxPCCom.Location = new System.Drawing.Point(8, 8);
			this.groupBoxPCCom.Name = "groupBoxPCCom";
			this.groupBoxPCCom.Size = new System.Drawing.Size(88, 64);
			this.groupBoxPCCom.TabIndex = 6;
			this.groupBoxPCCom.TabStop = false;
			this.groupBoxPCCom.Text = "PC-COM";
			// 
			// comboBoxPCCom
			// 
			this.comboBoxPCCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPCCom.Items.AddRange(new object[] {
															   "COM 1",
															   "COM 2",
															   "COM 3",
															   "COM 4",
															   "COM 5",
															   "COM 6",
															   "COM 7",
															   "COM 8",
															   "COM 9"});
			this.comboBoxPCCom.Location = new System.Drawing.Point(8, 24);
			this.comboBoxPCCom.MaxDropDownItems = 9;
			this.comboBoxPCCom.Name = "comboBoxPCCom";
			this.comboBoxPCCom.Size = new System.Drawing.Size(64, 21);
			this.comboBoxPCCom.TabIndex = 0;
			// 
			// panelAnimation
			// 
			this.panelAnimation.Controls.Add(this.pictureBox1);
			this.panelAnimation.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAnimation.Location = new System.Drawing.Point(0, 80);
			this.panelAnimation.Name = "panelAnimation";
			this.panelAnimation.Size = new System.Drawing.Size(392, 40);
			this.panelAnimation.TabIndex = 10;
			this.panelAnimation.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(140, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(113, 30);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.groupBoxUpload);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(0, 120);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(392, 197);
			this.panelBottom.TabIndex = 11;
			// 
			// groupBoxUpload
			// 
			this.groupBoxUpload.Controls.Add(this.checkBoxSpeichern);
			this.groupBoxUpload.Controls.Add(this.groupBoxSpeichern);
			this.groupBoxUpload.Controls.Add(this.buttonUpload);
			this.groupBoxUpload.Location = new System.Drawing.Point(8, 0);
			this.groupBoxUpload.Name = "groupBoxUpload";
			this.groupBoxUpload.Size = new System.Drawing.Size(376, 192);
			this.groupBoxUpload.TabIndex = 12;
			this.groupBoxUpload.TabStop = false;
			this.groupBoxUpload.Text = "Upload";
			// 
			// checkBoxSpeichern
			// 
			this.checkBoxSpeichern.Checked = true;
			this.checkBoxSpeichern.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSpeichern.Location = new System.Drawing.Point(8, 88);
			this.checkBoxSpeichern.Name = "checkBoxSpeichern";
			this.checkBoxSpeichern.Size = new System.Drawing.Size(144, 24);
			this.checkBoxSpeichern.TabIndex = 2;
			this.checkBoxSpeichern.Text = "Vardata-Datei erstellen";
			this.checkBoxSpeichern.Click += new System.EventHandler(this.checkBoxSpeichern_CheckedChanged);
			// 
			// groupBoxSpeichern
			// 
			this.groupBoxSpeichern.Controls.Add(this.buttonSpeichern);
			this.groupBoxSpeichern.Controls.Add(this.textBoxSpeichern);
			this.groupBoxSpeichern.Location = new System.Drawing.Point(8, 112);
			this.groupBoxSpeichern.Name = "groupBoxSpeichern";
			this.groupBoxSpeichern.Size = new System.Drawing.Size(360, 64);
			this.groupBoxSpeichern.TabIndex = 1;
			this.groupBoxSpeichern.TabStop = false;
			// 
			// buttonSpeichern
			// 
			this.buttonSpeichern.Location = new System.Drawing.Point(320, 24);
			this.buttonSpeichern.Name = "buttonSpeichern";
			this.buttonSpeichern.Size = new System.Drawing.Size(32, 23);
			this.buttonSpeichern.TabIndex = 1;
			this.buttonSpeichern.Text = "...";
			this.buttonSpeichern.Click += new System.EventHandler(this.buttonSpeichern_Click);
			// 
			// textBoxSpeichern
			// 
			this.textBoxSpeichern.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxSpeichern.Location = new System.Drawing.Point(8, 24);
			this.textBoxSpeichern.Name = "textBoxSpeichern";
			this.textBoxSpeichern.ReadOnly = true;
			this.textBoxSpeichern.Size = new System.Drawing.Size(304, 20);
			this.textBoxSpeichern.TabIndex = 0;
			this.textBoxSpeichern.Text = "textBoxSpeichern";
			// 
			// buttonUpload
			// 
			this.buttonUpload.Location = new System.Drawing.Point(8, 24);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(360, 48);
			this.buttonUpload.TabIndex = 0;
			this.buttonUpload.Text = "Upload";
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// UploadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 317);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelAnimation);
			this.Controls.Add(this.panelTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UploadForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "COM- Einstellungen";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UploadForm_Closing);
			this.panelTop.ResumeLayout(false);
			this.groupBoxAdresse.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdresse)).EndInit();
			this.groupBoxPCCom.ResumeLayout(false);
			this.panelAnimation.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.groupBoxUpload.ResumeLayout(false);
			this.groupBoxSpeichern.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public string GetFileName()
		{
			return C_sVD0File;
		}

		public string GetFileExtension()
		{
			return C_sFileExtension;
		}

		#region SubFunctions
		/// <summary>
		/// Clamps the value to 0..255 so that the byte cast in TestSettings cannot wrap; the
		/// designer Maximum is also 255.
		/// </summary>
		private void numericUpDownAdresse_Validated(object sender, System.EventArgs e)
		{
			if (numericUpDownAdresse.Value >255)
			{
				numericUpDownAdresse.Value = 255;
			}
			else
			if (numericUpDownAdresse.Value <0)
			{
				numericUpDownAdresse.Value = 0;
			}
		}
		/// <summary>
		/// Each tick opens a session on C_COM, reads parameter 8301 from C_ADD and closes the
		/// session again. A negative result disables the upload area; otherwise the value is
		/// classified to set the extension and save filter.
		/// </summary>
		private void timerCheckConection_Tick(object sender, System.EventArgs e)
		{
			TestSettings();
			
			VarDataNetWrapper.WOpenVarDataSession(C_COM);
			int nInverterType = VarDataNetWrapper.WGetParam(C_COM,C_ADD,8301);
			if (nInverterType<0)
			{
				groupBoxUpload.Enabled = false;
			}
			else
			{
				groupBoxUpload.Enabled = true;
				IXSATO.Movidrive.Utilities.DeviceType.INVERTERCLASS eClass;
				// For example: MOVIDRIVE B gives vd0 with filter 4 and MOVITRAC07 gives v07 with
				// filter 3. MOVIDRIVE A is split by type: MCX, MCF, MC42, MCX20 and MCX21 give vmc
				// with filter 2, and all other types give vmd with filter 1. Any other class keeps
				// the previous extension.
				eClass = IXSATO.Movidrive.Utilities.DeviceType.GetInverterClass((uint)nInverterType);
				if (IXSATO.Movidrive.Utilities.DeviceType.INVERTERCLASS.IC_MOVIDRIVEB == eClass)
				{
					C_sFileExtension = "vd0";
					saveFileDialog1.FilterIndex=4;
				}
				if (IXSATO.Movidrive.Utilities.DeviceType.INVERTERCLASS.IC_MOVITRAC07 == eClass)
				{
					C_sFileExtension = "v07";
					saveFileDialog1.FilterIndex=3;
				}
				if (IXSATO.Movidrive.Utilities.DeviceType.INVERTERCLASS.IC_MOVIDRIVEA == eClass)
				{
					IXSATO.Movidrive.Utilities.DeviceType.INVERTERTYPE eType;
					eType = IXSATO.Movidrive.Utilities.DeviceType.GetInverterType((uint)nInverterType);
					if (
						(IXSATO.Movidrive.Utilities.DeviceType.INVERTERTYPE.IT_MCX == eType)||
						(IXSATO.Movidrive.Utilities.DeviceType.INVERTERTYPE.IT_MCF == eType)||
						(IXSATO.Movidrive.Utilities.DeviceType.INVERTERTYPE.IT_MC42 == eType)  ||
						(IXSATO.Movidrive.Utilities.DeviceType.INVERTERTYPE.IT_MCX20 == eType)||
						(IXSATO.Movidrive.Utilities.DeviceType.INVERTERTYPE.IT_MCX21 == eType)
						)
					{
						C_sFileExtension = "vmc";
						saveFileDialog1.FilterIndex=2;
					}
					else
					
					{
						C_sFileExtension = "vmd";
						saveFileDialog1.FilterIndex=1;
					}
				}
				// The filter index is left as it was for an unknown device.
				if (IXSATO.Movidrive.Utilities.DeviceType.INVERTERCLASS.IC_UNBEKANNT == eClass)
				{
					C_sFileExtension = "unbekannt";
				}
			}
			// Closing the session on every tick leaves the port free for the session opened by
			// buttonUpload_Click.
			VarDataNetWrapper.WCloseVarDataSession();
		}
		/// <summary>
		/// Combo index 0 becomes COM 1 and index 8 becomes COM 9. Validate runs before the address
		/// is read.
		/// </summary>
		private void TestSettings()
		{
			C_COM = (byte)(comboBoxPCCom.SelectedIndex+1);
			numericUpDownAdresse.Validate();
			C_ADD = (byte)numericUpDownAdresse.Value;
		}
		#endregion
		#region Eventhandling
		/// <summary>
		/// Wired to Click. It enables or disables the file-choice group, and the background color
		/// shows which state is active.
		/// </summary>
		private void checkBoxSpeichern_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxSpeichern.Checked == true)
			{
				groupBoxSpeichern.Enabled=true;
				textBoxSpeichern.BackColor = System.Drawing.SystemColors.Window;
			}
			else
			{
				groupBoxSpeichern.Enabled=false;
				textBoxSpeichern.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			}
		}
		/// <summary>
		/// The chosen path is recorded only through FileOk, so cancelling the dialog leaves the
		/// text box unchanged.
		/// </summary>
		private void buttonSpeichern_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.ShowDialog(this);
		}
		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			textBoxSpeichern.Text = saveFileDialog1.FileName;
		}
		private void buttonUpload_Click(object sender, System.EventArgs e)
		{
			int nResult;			
			bool bUpload = true;
			string sMsg;
			// Stops the half-second probe so it cannot open or close the VarData session while the
			// upload thread uses it. It is restarted when the upload is refused below or fails (ResultCallback).
			timerCheckConection.Enabled = false;
			TestSettings();
			//  Check, ob inputfile angegeben wurde, oder das Speicheren deaktiviert wurde
			string sFileName = textBoxSpeichern.Text;
			// When saving is off, C_sVD0File keeps its current value: the ONLINE default, or a
			// file chosen in an earlier attempt.
			if (checkBoxSpeichern.Checked)
			{
				if (sFileName !="")
				{
					C_sVD0File = sFileName;
				}
				else
				{
					sMsg = "Bitte Dateinamen angeben oder Speicheroption deaktivieren!";
					System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, sMsg, "Meldung",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, 
						System.Windows.Forms.MessageBoxDefaultButton.Button1);
					bUpload = false;
				}
			}
			if (bUpload)
			{	
				// Set before the session opens, so the form cannot be closed while the upload
				// starts.
				C_UploadDone = false;
				nResult = VarDataNetWrapper.WOpenVarDataSession(C_COM);
				if(nResult !=0)
				{
					sMsg = "Fehler beim Öffen der VarData-Verbindung über COM "+C_COM+"!";
					System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, sMsg, "Fehler",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);
					C_UploadDone = true;
					return;
				}
				// The session opened above stays open for the worker thread. ResultCallback closes
				// it when the upload has ended.
				Upload UploadObject = new Upload(C_COM, C_ADD, C_sVD0File,new UploadCallback(ResultCallback));
				// The worker runs VDAllUpload with the session already open and reports its result
				// through ResultCallback.
				System.Threading.Thread VDAllUploadThread = new System.Threading.Thread(new System.Threading.ThreadStart(UploadObject.VDAllUpload));
				VDAllUploadThread.Start();
				
				// Called after the thread starts. It locks the settings and upload controls and
				// shows the animation until ResultCallback releases them.
				ProtectGui(true);
			}			
			else
				timerCheckConection.Enabled = true;
		}
		/// <summary>
		/// A non-zero result means failure: the sub-error codes are read, the session is closed, the
		/// probe runs again and the dialog stays open.
		/// On success the session is closed and the dialog closes with OK, unless closing the
		/// session fails.
		/// </summary>
		public void ResultCallback(int nResult)
		{		
			// Called on the upload thread; the form is only touched on its own thread.
			if (InvokeRequired)
			{
				Invoke(new UploadCallback(ResultCallback), new object[] { nResult });
				return;
			}
			int nResult2,nMasterDevNr,nErrClassCode,nErrDevNrAndGroupCode,nErrVarId;			
			string sMsg;
			
			// Zeroed because all four are passed by ref to WGetSubErrorCodes.
			nMasterDevNr=nErrClassCode=nErrDevNrAndGroupCode=nErrVarId = 0;
			
			if (nResult !=0)
			{
				ProtectGui(false);
				C_UploadDone = true;
				nResult2 = VarDataNetWrapper.WGetSubErrorCodes(ref nMasterDevNr,ref nErrClassCode,ref nErrDevNrAndGroupCode,ref nErrVarId);
				VarDataNetWrapper.WCloseVarDataSession();
				timerCheckConection.Enabled = true;
				// Both codes are shown as two-digit lowercase hex, e.g. nMasterDevNr 10 gives
				// "0x0a".
				sMsg = "Vardata-Upload fehlgeschlagen!"+" (Fehlerklasse: 0x"+nMasterDevNr.ToString("x2")+",Sub-Fehler-Code: 0x"+nResult2.ToString("x2")+")\n";
				sMsg +="Bitte überprüfen sie, ob die Gerätefirmware einen Vardata-Upload über das ausgewählte Medium ünterstützt!";
				System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, sMsg, "Fehler",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}				
			else 
			{
				nResult2 =VarDataNetWrapper.WCloseVarDataSession();
				if(nResult2 != 0)
				{
					ProtectGui(false);
					C_UploadDone = true;
					sMsg = "Fehler beim Schliessen der VarData-Verbindung!";
					System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, sMsg, "Fehler",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);
					return;
				}
			}					
			// Cleared before Close, so UploadForm_Closing lets the form close with DialogResult
			// OK.
			C_UploadDone = true;
			this.DialogResult = DialogResult.OK;
			Close();				
		}
		
		/// <summary>
		/// During an upload this button cannot be used, because it sits inside the disabled
		/// panelTop.
		/// </summary>
		private void buttonAbbrechen_Click(object sender, System.EventArgs e)
		{
			timerCheckConection.Enabled = false;
			this.DialogResult = DialogResult.Cancel;
			Close();	
		}

		/// <summary>
		/// Cancels every close attempt, the window's close box included, while an upload runs.
		/// Otherwise it stops the probe timer so no further probes run after the form closes.
		/// </summary>
		private void UploadForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!C_UploadDone)
			{
				e.Cancel = true;
				return;
			}
			timerCheckConection.Enabled = false;
			return;
		}

		/// <summary>
		/// Always returns true. Locking grows the form by 40 pixels and shows the animation, and
		/// unlocking reverses both, so each call with true needs exactly one matching call with
		/// false.
		/// </summary>
		private bool ProtectGui(bool bProtect)
		{
			if (bProtect)
			{
				panelTop.Enabled = false;
				groupBoxUpload.Enabled = false;
				this.Height +=40;
				panelAnimation.Visible = true;
			}
			else
			{
				panelTop.Enabled = true;
				groupBoxUpload.Enabled = true;
				this.Height -=40;
				panelAnimation.Visible = false;
			}
			return true;
		}
		#endregion
	}
}
