/*
 * Shows one data record as a fixed grid of label rows. Each row has a caption at x 24, a colon at
 * x 176 and a value at x 200, and the rows sit 32 pixels apart from y 16 to y 496. The constructor
 * first builds every label in InitializeComponent and then calls ShowStandardOverview, which reads
 * the record list by fixed index. It passes each raw integer through a small Parse helper that
 * maps codes to German display text, "---" or a formatted number. The helpers share no state, and
 * each returns a string built only from its arguments. The order of those two calls matters: the
 * value labels are null until InitializeComponent has run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Read-only overview of one data record. Its content is set once in the constructor and there
	/// is no method to refresh it later.
	/// </summary>
	public class VDIStandardOverview : System.Windows.Forms.UserControl
	{			
		/// <summary>
		/// The sixteen labels ending in "Text" form the value column. Their designer text is only
		/// the field name, and ShowStandardOverview replaces it in both of its branches unless a
		/// cast throws partway through.
		/// </summary>
		private System.Windows.Forms.Label labelAktuellerFehlerText;
		/// <summary>
		/// The labels ending in "Dp" form the separator column. Each is an 8-pixel-wide label at x
		/// 176 that always shows ":", and no code touches them after InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Label labelAktuellerFehlerDp;
		/// <summary>
		/// The labels without a suffix form the caption column. They have fixed German captions and
		/// a fixed width of 144 with AutoSize off, so a longer caption is clipped rather than
		/// pushing into the colon column.
		/// </summary>
		private System.Windows.Forms.Label labelAktuellerFehler;
		private System.Windows.Forms.Label labelSachOptKenn3Text;
		private System.Windows.Forms.Label labelOptKenn3Text;
		private System.Windows.Forms.Label labelSachOptKenn2Text;
		private System.Windows.Forms.Label labelOptKenn2Text;
		private System.Windows.Forms.Label labelSachOptKenn1Text;
		private System.Windows.Forms.Label labelOptKenn1Text;
		private System.Windows.Forms.Label labelDevSeriesNumberText;
		private System.Windows.Forms.Label labelAttributTabVersText;
		private System.Windows.Forms.Label labelReadFilterIndexText;
		private System.Windows.Forms.Label labelReadFilterDataTypText;
		private System.Windows.Forms.Label labelTechnologyFunktionText;
		private System.Windows.Forms.Label labelTechnologyDeviceText;
		private System.Windows.Forms.Label labelDeviceNumberText;
		private System.Windows.Forms.Label labelInternalVersionNumberText;
		private System.Windows.Forms.Label labelDeviceTypText;
		private System.Windows.Forms.Label labelSachOptKenn3Dp;
		private System.Windows.Forms.Label labelOptKenn3Dp;
		private System.Windows.Forms.Label labelSachOptKenn2Dp;
		private System.Windows.Forms.Label labelOptKenn2Dp;
		private System.Windows.Forms.Label labelSachOptKenn1Dp;
		private System.Windows.Forms.Label labelOptKenn1Dp;
		private System.Windows.Forms.Label labelDevSeriesNumberDp;
		private System.Windows.Forms.Label labelAttributTabVersDp;
		private System.Windows.Forms.Label labelReadFilterIndexDp;
		private System.Windows.Forms.Label labelReadFilterDataTypDp;
		private System.Windows.Forms.Label labelTechnologyFunktionDp;
		private System.Windows.Forms.Label labelTechnologyDeviceDp;
		private System.Windows.Forms.Label labelDeviceNumberDp;
		private System.Windows.Forms.Label labelInternalVersionNumberDp;
		private System.Windows.Forms.Label labelDeviceTypDp;
		private System.Windows.Forms.Label labelSachOptKenn3;
		private System.Windows.Forms.Label labelOptKenn3;
		private System.Windows.Forms.Label labelSachOptKenn2;
		private System.Windows.Forms.Label labelOptKenn2;
		private System.Windows.Forms.Label labelSachOptKenn1;
		private System.Windows.Forms.Label labelOptKenn1;
		private System.Windows.Forms.Label labelDevSeriesNumber;
		private System.Windows.Forms.Label labelAttributTabVers;
		private System.Windows.Forms.Label labelReadFilterIndex;
		private System.Windows.Forms.Label labelReadFilterDataTyp;
		private System.Windows.Forms.Label labelTechnologyFunktion;
		private System.Windows.Forms.Label labelTechnologyDevice;
		private System.Windows.Forms.Label labelDeviceNumber;
		private System.Windows.Forms.Label labelInternalVersionNumber;
		private System.Windows.Forms.Label labelDeviceTyp;
		/// <summary>
		/// This empty panel sits at y 520 below the last row at 496. With AutoScroll on, it keeps a
		/// margin below the error-code row when the control is scrolled to the end.
		/// </summary>
		private System.Windows.Forms.Panel panelAutoScrollSize;
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null unless other code
		/// sets it.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Contructor of VDIStandardOverview
		/// </summary>
		public VDIStandardOverview(ArrayList data, int errorCode)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Initialize Data
			ShowStandardOverview(data, errorCode);
		}




		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The null check matters because InitializeComponent leaves components unassigned.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Control.Dispose also disposes the child labels and the panel added to
			// Controls, so they need no separate disposal here.
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelAktuellerFehlerText = new System.Windows.Forms.Label();
			this.labelAktuellerFehlerDp = new System.Windows.Forms.Label();
			this.labelAktuellerFehler = new System.Windows.Forms.Label();
			this.labelSachOptKenn3Text = new System.Windows.Forms.Label();
			this.labelOptKenn3Text = new System.Windows.Forms.Label();
			this.labelSachOptKenn2Text = new System.Windows.Forms.Label();
			this.labelOptKenn2Text = new System.Windows.Forms.Label();
			this.labelSachOptKenn1Text = new System.Windows.Forms.Label();
			this.labelOptKenn1Text = new System.Windows.Forms.Label();
			this.labelDevSeriesNumberText = new System.Windows.Forms.Label();
			this.labelAttributTabVersText = new System.Windows.Forms.Label();
			this.labelReadFilterIndexText = new System.Windows.Forms.Label();
			this.labelReadFilterDataTypText = new System.Windows.Forms.Label();
			this.labelTechnologyFunktionText = new System.Windows.Forms.Label();
			this.labelTechnologyDeviceText = new System.Windows.Forms.Label();
			this.labelDeviceNumberText = new System.Windows.Forms.Label();
			this.labelInternalVersionNumberText = new System.Windows.Forms.Label();
			this.labelDeviceTypText = new System.Windows.Forms.Label();
			this.labelSachOptKenn3Dp = new System.Windows.Forms.Label();
			this.labelOptKenn3Dp = new System.Windows.Forms.Label();
			this.labelSachOptKenn2Dp = new System.Windows.Forms.Label();
			this.labelOptKenn2Dp = new System.Windows.Forms.Label();
			this.labelSachOptKenn1Dp = new System.Windows.Forms.Label();
			this.labelOptKenn1Dp = new System.Windows.Forms.Label();
			this.labelDevSeriesNumberDp = new System.Windows.Forms.Label();
			this.labelAttributTabVersDp = new System.Windows.Forms.Label();
			this.labelReadFilterIndexDp = new System.Windows.Forms.Label();
			this.labelReadFilterDataTypDp = new System.Windows.Forms.Label();
			this.labelTechnologyFunktionDp = new System.Windows.Forms.Label();
			this.labelTechnologyDeviceDp = new System.Windows.Forms.Label();
			this.labelDeviceNumberDp = new System.Windows.Forms.Label();
			this.labelInternalVersionNumberDp = new System.Windows.Forms.Label();
			this.labelDeviceTypDp = new System.Windows.Forms.Label();
			this.labelSachOptKenn3 = new System.Windows.Forms.Label();
			this.labelOptKenn3 = new System.Windows.Forms.Label();
			this.labelSachOptKenn2 = new System.Windows.Forms.Label();
			this.labelOptKenn2 = new System.Windows.Forms.Label();
			this.labelSachOptKenn1 = new System.Windows.Forms.Label();
			this.labelOptKenn1 = new System.Windows.Forms.Label();
			this.labelDevSeriesNumber = new System.Windows.Forms.Label();
			this.labelAttributTabVers = new System.Windows.Forms.Label();
			this.labelReadFilterIndex = new System.Windows.Forms.Label();
			this.labelReadFilterDataTyp = new System.Windows.Forms.Label();
			this.labelTechnologyFunktion = new System.Windows.Forms.Label();
			this.labelTechnologyDevice = new System.Windows.Forms.Label();
			this.labelDeviceNumber = new System.Windows.Forms.Label();
			this.labelInternalVersionNumber = new System.Windows.Forms.Label();
			this.labelDeviceTyp = new System.Windows.Forms.Label();
			this.panelAutoScrollSize = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// labelAktuellerFehlerText
			// 
			this.labelAktuellerFehlerText.AutoSize = true;
			this.labelAktuellerFehlerText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAktuellerFehlerText.Location = new System.Drawing.Point(200, 496);
			this.labelAktuellerFehlerText.Name = "labelAktuellerFehlerText";
			this.labelAktuellerFehlerText.Size = new System.Drawing.Size(132, 16);
			this.labelAktuellerFehlerText.TabIndex = 226;
			this.labelAktuellerFehlerText.Text = "labelAktuellerFehlerText";
			this.labelAktuellerFehlerText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAktuellerFehlerDp
			// 
			this.labelAktuellerFehlerDp.AutoSize = true;
			this.labelAktuellerFehlerDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAktuellerFehlerDp.Location = new System.Drawing.Point(176, 496);
			this.labelAktuellerFehlerDp.Name = "labelAktuellerFehlerDp";
			this.labelAktuellerFehlerDp.Size = new System.Drawing.Size(8, 16);
			this.labelAktuellerFehlerDp.TabIndex = 225;
			this.labelAktuellerFehlerDp.Text = ":";
			this.labelAktuellerFehlerDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAktuellerFehler
			// 
			this.labelAktuellerFehler.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAktuellerFehler.Location = new System.Drawing.Point(24, 496);
			this.labelAktuellerFehler.Name = "labelAktuellerFehler";
			this.labelAktuellerFehler.Size = new System.Drawing.Size(144, 16);
			this.labelAktuellerFehler.TabIndex = 224;
			this.labelAktuellerFehler.Text = "Aktueller Fehler-Code";
			this.labelAktuellerFehler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn3Text
			// 
			this.labelSachOptKenn3Text.AutoSize = true;
			this.labelSachOptKenn3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn3Text.Location = new System.Drawing.Point(200, 464);
			this.labelSachOptKenn3Text.Name = "labelSachOptKenn3Text";
			this.labelSachOptKenn3Text.Size = new System.Drawing.Size(132, 16);
			this.labelSachOptKenn3Text.TabIndex = 223;
			this.labelSachOptKenn3Text.Text = "labelSachOptKenn3Text";
			this.labelSachOptKenn3Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn3Text
			// 
			this.labelOptKenn3Text.AutoSize = true;
			this.labelOptKenn3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn3Text.Location = new System.Drawing.Point(200, 432);
			this.labelOptKenn3Text.Name = "labelOptKenn3Text";
			this.labelOptKenn3Text.Size = new System.Drawing.Size(105, 16);
			this.labelOptKenn3Text.TabIndex = 222;
			this.labelOptKenn3Text.Text = "labelOptKenn3Text";
			this.labelOptKenn3Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn2Text
			// 
			this.labelSachOptKenn2Text.AutoSize = true;
			this.labelSachOptKenn2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn2Text.Location = new System.Drawing.Point(200, 400);
			this.labelSachOptKenn2Text.Name = "labelSachOptKenn2Text";
			this.labelSachOptKenn2Text.Size = new System.Drawing.Size(132, 16);
			this.labelSachOptKenn2Text.TabIndex = 221;
			this.labelSachOptKenn2Text.Text = "labelSachOptKenn2Text";
			this.labelSachOptKenn2Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn2Text
			// 
			this.labelOptKenn2Text.AutoSize = true;
			this.labelOptKenn2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn2Text.Location = new System.Drawing.Point(200, 368);
			this.labelOptKenn2Text.Name = "labelOptKenn2Text";
			this.labelOptKenn2Text.Size = new System.Drawing.Size(105, 16);
			this.labelOptKenn2Text.TabIndex = 220;
			this.labelOptKenn2Text.Text = "labelOptKenn2Text";
			this.labelOptKenn2Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn1Text
			// 
			this.labelSachOptKenn1Text.AutoSize = true;
			this.labelSachOptKenn1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn1Text.Location = new System.Drawing.Point(200, 336);
			this.labelSachOptKenn1Text.Name = "labelSachOptKenn1Text";
			this.labelSachOptKenn1Text.Size = new System.Drawing.Size(132, 16);
			this.labelSachOptKenn1Text.TabIndex = 219;
			this.labelSachOptKenn1Text.Text = "labelSachOptKenn1Text";
			this.labelSachOptKenn1Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn1Text
			// 
			this.labelOptKenn1Text.AutoSize = true;
			this.labelOptKenn1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn1Text.Location = new System.Drawing.Point(200, 304);
			this.labelOptKenn1Text.Name = "labelOptKenn1Text";
			this.labelOptKenn1Text.Size = new System.Drawing.Size(105, 16);
			this.labelOptKenn1Text.TabIndex = 218;
			this.labelOptKenn1Text.Text = "labelOptKenn1Text";
			this.labelOptKenn1Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDevSeriesNumberText
			// 
			this.labelDevSeriesNumberText.AutoSize = true;
			this.labelDevSeriesNumberText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDevSeriesNumberText.Location = new System.Drawing.Point(200, 272);
			this.labelDevSeriesNumberText.Name = "labelDevSeriesNumberText";
			this.labelDevSeriesNumberText.Size = new System.Drawing.Size(148, 16);
			this.labelDevSeriesNumberText.TabIndex = 217;
			this.labelDevSeriesNumberText.Text = "labelDevSeriesNumberText";
			this.labelDevSeriesNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAttributTabVersText
			// 
			this.labelAttributTabVersText.AutoSize = true;
			this.labelAttributTabVersText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAttributTabVersText.Location = new System.Drawing.Point(200, 240);
			this.labelAttributTabVersText.Name = "labelAttributTabVersText";
			this.labelAttributTabVersText.Size = new System.Drawing.Size(134, 16);
			this.labelAttributTabVersText.TabIndex = 216;
			this.labelAttributTabVersText.Text = "labelAttributTabVersText";
			this.labelAttributTabVersText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelReadFilterIndexText
			// 
			this.labelReadFilterIndexText.AutoSize = true;
			this.labelReadFilterIndexText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelReadFilterIndexText.Location = new System.Drawing.Point(200, 208);
			this.labelReadFilterIndexText.Name = "labelReadFilterIndexText";
			this.labelReadFilterIndexText.Size = new System.Drawing.Size(136, 16);
			this.labelReadFilterIndexText.TabIndex = 215;
			this.labelReadFilterIndexText.Text = "labelReadFilterIndexText";
			this.labelReadFilterIndexText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelReadFilterDataTypText
			// 
			this.labelReadFilterDataTypText.AutoSize = true;
			this.labelReadFilterDataTypText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelReadFilterDataTypText.Location = new System.Drawing.Point(200, 176);
			this.labelReadFilterDataTypText.Name = "labelReadFilterDataTypText";
			this.labelReadFilterDataTypText.Size = new System.Drawing.Size(151, 16);
			this.labelReadFilterDataTypText.TabIndex = 214;
			this.labelReadFilterDataTypText.Text = "labelReadFilterDataTypText";
			this.labelReadFilterDataTypText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTechnologyFunktionText
			// 
			this.labelTechnologyFunktionText.AutoSize = true;
			this.labelTechnologyFunktionText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTechnologyFunktionText.Location = new System.Drawing.Point(200, 144);
			this.labelTechnologyFunktionText.Name = "labelTechnologyFunktionText";
			this.labelTechnologyFunktionText.Size = new System.Drawing.Size(158, 16);
			this.labelTechnologyFunktionText.TabIndex = 213;
			this.labelTechnologyFunktionText.Text = "labelTechnologyFunktionText";
			this.labelTechnologyFunktionText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTechnologyDeviceText
			// 
			this.labelTechnologyDeviceText.AutoSize = true;
			this.labelTechnologyDeviceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTechnologyDeviceText.Location = new System.Drawing.Point(200, 112);
			this.labelTechnologyDeviceText.Name = "labelTechnologyDeviceText";
			this.labelTechnologyDeviceText.Size = new System.Drawing.Size(149, 16);
			this.labelTechnologyDeviceText.TabIndex = 212;
			this.labelTechnologyDeviceText.Text = "labelTechnologyDeviceText";
			this.labelTechnologyDeviceText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDeviceNumberText
			// 
			this.labelDeviceNumberText.AutoSize = true;
			this.labelDeviceNumberText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDeviceNumberText.Location = new System.Drawing.Point(200, 80);
			this.labelDeviceNumberText.Name = "labelDeviceNumberText";
			this.labelDeviceNumberText.Size = new System.Drawing.Size(130, 16);
			this.labelDeviceNumberText.TabIndex = 211;
			this.labelDeviceNumberText.Text = "labelDeviceNumberText";
			this.labelDeviceNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelInternalVersionNumberText
			// 
			this.labelInternalVersionNumberText.AutoSize = true;
			this.labelInternalVersionNumberText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInternalVersionNumberText.Location = new System.Drawing.Point(200, 48);
			this.labelInternalVersionNumberText.Name = "labelInternalVersionNumberText";
			this.labelInternalVersionNumberText.Size = new System.Drawing.Size(174, 16);
			this.labelInternalVersionNumberText.TabIndex = 210;
			this.labelInternalVersionNumberText.Text = "labelInternalVersionNumberText";
			this.labelInternalVersionNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDeviceTypText
			// 
			this.labelDeviceTypText.AutoSize = true;
			this.labelDeviceTypText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDeviceTypText.Location = new System.Drawing.Point(200, 16);
			this.labelDeviceTypText.Name = "labelDeviceTypText";
			this.labelDeviceTypText.Size = new System.Drawing.Size(108, 16);
			this.labelDeviceTypText.TabIndex = 209;
			this.labelDeviceTypText.Text = "labelDeviceTypText";
			this.labelDeviceTypText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn3Dp
			// 
			this.labelSachOptKenn3Dp.AutoSize = true;
			this.labelSachOptKenn3Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn3Dp.Location = new System.Drawing.Point(176, 464);
			this.labelSachOptKenn3Dp.Name = "labelSachOptKenn3Dp";
			this.labelSachOptKenn3Dp.Size = new System.Drawing.Size(8, 16);
			this.labelSachOptKenn3Dp.TabIndex = 208;
			this.labelSachOptKenn3Dp.Text = ":";
			this.labelSachOptKenn3Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn3Dp
			// 
			this.labelOptKenn3Dp.AutoSize = true;
			this.labelOptKenn3Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn3Dp.Location = new System.Drawing.Point(176, 432);
			this.labelOptKenn3Dp.Name = "labelOptKenn3Dp";
			this.labelOptKenn3Dp.Size = new System.Drawing.Size(8, 16);
			this.labelOptKenn3Dp.TabIndex = 207;
			this.labelOptKenn3Dp.Text = ":";
			this.labelOptKenn3Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn2Dp
			// 
			this.labelSachOptKenn2Dp.AutoSize = true;
			this.labelSachOptKenn2Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn2Dp.Location = new System.Drawing.Point(176, 400);
			this.labelSachOptKenn2Dp.Name = "labelSachOptKenn2Dp";
			this.labelSachOptKenn2Dp.Size = new System.Drawing.Size(8, 16);
			this.labelSachOptKenn2Dp.TabIndex = 206;
			this.labelSachOptKenn2Dp.Text = ":";
			this.labelSachOptKenn2Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn2Dp
			// 
			this.labelOptKenn2Dp.AutoSize = true;
			this.labelOptKenn2Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn2Dp.Location = new System.Drawing.Point(176, 368);
			this.labelOptKenn2Dp.Name = "labelOptKenn2Dp";
			this.labelOptKenn2Dp.Size = new System.Drawing.Size(8, 16);
			this.labelOptKenn2Dp.TabIndex = 205;
			this.labelOptKenn2Dp.Text = ":";
			this.labelOptKenn2Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn1Dp
			// 
			this.labelSachOptKenn1Dp.AutoSize = true;
			this.labelSachOptKenn1Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn1Dp.Location = new System.Drawing.Point(176, 336);
			this.labelSachOptKenn1Dp.Name = "labelSachOptKenn1Dp";
			this.labelSachOptKenn1Dp.Size = new System.Drawing.Size(8, 16);
			this.labelSachOptKenn1Dp.TabIndex = 204;
			this.labelSachOptKenn1Dp.Text = ":";
			this.labelSachOptKenn1Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn1Dp
			// 
			this.labelOptKenn1Dp.AutoSize = true;
			this.labelOptKenn1Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn1Dp.Location = new System.Drawing.Point(176, 304);
			this.labelOptKenn1Dp.Name = "labelOptKenn1Dp";
			this.labelOptKenn1Dp.Size = new System.Drawing.Size(8, 16);
			this.labelOptKenn1Dp.TabIndex = 203;
			this.labelOptKenn1Dp.Text = ":";
			this.labelOptKenn1Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDevSeriesNumberDp
			// 
			this.labelDevSeriesNumberDp.AutoSize = true;
			this.labelDevSeriesNumberDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDevSeriesNumberDp.Location = new System.Drawing.Point(176, 272);
			this.labelDevSeriesNumberDp.Name = "labelDevSeriesNumberDp";
			this.labelDevSeriesNumberDp.Size = new System.Drawing.Size(8, 16);
			this.labelDevSeriesNumberDp.TabIndex = 202;
			this.labelDevSeriesNumberDp.Text = ":";
			this.labelDevSeriesNumberDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAttributTabVersDp
			// 
			this.labelAttributTabVersDp.AutoSize = true;
			this.labelAttributTabVersDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAttributTabVersDp.Location = new System.Drawing.Point(176, 240);
			this.labelAttributTabVersDp.Name = "labelAttributTabVersDp";
			this.labelAttributTabVersDp.Size = new System.Drawing.Size(8, 16);
			this.labelAttributTabVersDp.TabIndex = 201;
			this.labelAttributTabVersDp.Text = ":";
			this.labelAttributTabVersDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelReadFilterIndexDp
			// 
			this.labelReadFilterIndexDp.AutoSize = true;
			this.labelReadFilterIndexDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelReadFilterIndexDp.Location = new System.Drawing.Point(176, 208);
			this.labelReadFilterIndexDp.Name = "labelReadFilterIndexDp";
			this.labelReadFilterIndexDp.Size = new System.Drawing.Size(8, 16);
			this.labelReadFilterIndexDp.TabIndex = 200;
			this.labelReadFilterIndexDp.Text = ":";
			this.labelReadFilterIndexDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelReadFilterDataTypDp
			// 
			this.labelReadFilterDataTypDp.AutoSize = true;
			this.labelReadFilterDataTypDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelReadFilterDataTypDp.Location = new System.Drawing.Point(176, 176);
			this.labelReadFilterDataTypDp.Name = "labelReadFilterDataTypDp";
			this.labelReadFilterDataTypDp.Size = new System.Drawing.Size(8, 16);
			this.labelReadFilterDataTypDp.TabIndex = 199;
			this.labelReadFilterDataTypDp.Text = ":";
			this.labelReadFilterDataTypDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTechnologyFunktionDp
			// 
			this.labelTechnologyFunktionDp.AutoSize = true;
			this.labelTechnologyFunktionDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTechnologyFunktionDp.Location = new System.Drawing.Point(176, 144);
			this.labelTechnologyFunktionDp.Name = "labelTechnologyFunktionDp";
			this.labelTechnologyFunktionDp.Size = new System.Drawing.Size(8, 16);
			this.labelTechnologyFunktionDp.TabIndex = 198;
			this.labelTechnologyFunktionDp.Text = ":";
			this.labelTechnologyFunktionDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTechnologyDeviceDp
			// 
			this.labelTechnologyDeviceDp.AutoSize = true;
			this.labelTechnologyDeviceDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTechnologyDeviceDp.Location = new System.Drawing.Point(176, 112);
			this.labelTechnologyDeviceDp.Name = "labelTechnologyDeviceDp";
			this.labelTechnologyDeviceDp.Size = new System.Drawing.Size(8, 16);
			this.labelTechnologyDeviceDp.TabIndex = 197;
			this.labelTechnologyDeviceDp.Text = ":";
			this.labelTechnologyDeviceDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDeviceNumberDp
			// 
			this.labelDeviceNumberDp.AutoSize = true;
			this.labelDeviceNumberDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDeviceNumberDp.Location = new System.Drawing.Point(176, 80);
			this.labelDeviceNumberDp.Name = "labelDeviceNumberDp";
			this.labelDeviceNumberDp.Size = new System.Drawing.Size(8, 16);
			this.labelDeviceNumberDp.TabIndex = 196;
			this.labelDeviceNumberDp.Text = ":";
			this.labelDeviceNumberDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelInternalVersionNumberDp
			// 
			this.labelInternalVersionNumberDp.AutoSize = true;
			this.labelInternalVersionNumberDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInternalVersionNumberDp.Location = new System.Drawing.Point(176, 48);
			this.labelInternalVersionNumberDp.Name = "labelInternalVersionNumberDp";
			this.labelInternalVersionNumberDp.Size = new System.Drawing.Size(8, 16);
			this.labelInternalVersionNumberDp.TabIndex = 195;
			this.labelInternalVersionNumberDp.Text = ":";
			this.labelInternalVersionNumberDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDeviceTypDp
			// 
			this.labelDeviceTypDp.AutoSize = true;
			this.labelDeviceTypDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDeviceTypDp.Location = new System.Drawing.Point(176, 16);
			this.labelDeviceTypDp.Name = "labelDeviceTypDp";
			this.labelDeviceTypDp.Size = new System.Drawing.Size(8, 16);
			this.labelDeviceTypDp.TabIndex = 194;
			this.labelDeviceTypDp.Text = ":";
			this.labelDeviceTypDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn3
			// 
			this.labelSachOptKenn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn3.Location = new System.Drawing.Point(24, 464);
			this.labelSachOptKenn3.Name = "labelSachOptKenn3";
			this.labelSachOptKenn3.Size = new System.Drawing.Size(144, 16);
			this.labelSachOptKenn3.TabIndex = 193;
			this.labelSachOptKenn3.Text = "Sachnummer Option 3";
			this.labelSachOptKenn3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn3
			// 
			this.labelOptKenn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn3.Location = new System.Drawing.Point(24, 432);
			this.labelOptKenn3.Name = "labelOptKenn3";
			this.labelOptKenn3.Size = new System.Drawing.Size(144, 16);
			this.labelOptKenn3.TabIndex = 192;
			this.labelOptKenn3.Text = "Optionskennung 3";
			this.labelOptKenn3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn2
			// 
			this.labelSachOptKenn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn2.Location = new System.Drawing.Point(24, 400);
			this.labelSachOptKenn2.Name = "labelSachOptKenn2";
			this.labelSachOptKenn2.Size = new System.Drawing.Size(144, 16);
			this.labelSachOptKenn2.TabIndex = 191;
			this.labelSachOptKenn2.Text = "Sachnummer Option 2";
			this.labelSachOptKenn2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn2
			// 
			this.labelOptKenn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn2.Location = new System.Drawing.Point(24, 368);
			this.labelOptKenn2.Name = "labelOptKenn2";
			this.labelOptKenn2.Size = new System.Drawing.Size(144, 16);
			this.labelOptKenn2.TabIndex = 190;
			this.labelOptKenn2.Text = "Optionskennung 2";
			this.labelOptKenn2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSachOptKenn1
			// 
			this.labelSachOptKenn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSachOptKenn1.Location = new System.Drawing.Point(24, 336);
			this.labelSachOptKenn1.Name = "labelSachOptKenn1";
			this.labelSachOptKenn1.Size = new System.Drawing.Size(144, 16);
			this.labelSachOptKenn1.TabIndex = 189;
			this.labelSachOptKenn1.Text = "Sachnummer Option 1";
			this.labelSachOptKenn1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOptKenn1
			// 
			this.labelOptKenn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptKenn1.Location = new System.Drawing.Point(24, 304);
			this.labelOptKenn1.Name = "labelOptKenn1";
			this.labelOptKenn1.Size = new System.Drawing.Size(144, 16);
			this.labelOptKenn1.TabIndex = 188;
			this.labelOptKenn1.Text = "Optionskennung 1";
			this.labelOptKenn1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDevSeriesNumber
			// 
			this.labelDevSeriesNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDevSeriesNumber.Location = new System.Drawing.Point(24, 272);
			this.labelDevSeriesNumber.Name = "labelDevSeriesNumber";
			this.labelDevSeriesNumber.Size = new System.Drawing.Size(144, 16);
			this.labelDevSeriesNumber.TabIndex = 187;
			this.labelDevSeriesNumber.Text = "Geräteseriennummer";
			this.labelDevSeriesNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAttributTabVers
			// 
			this.labelAttributTabVers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAttributTabVers.Location = new System.Drawing.Point(24, 240);
			this.labelAttributTabVers.Name = "labelAttributTabVers";
			this.labelAttributTabVers.Size = new System.Drawing.Size(144, 16);
			this.labelAttributTabVers.TabIndex = 186;
			this.labelAttributTabVers.Text = "Version der Attributtabelle";
			this.labelAttributTabVers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelReadFilterIndex
			// 
			this.labelReadFilterIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelReadFilterIndex.Location = new System.Drawing.Point(24, 208);
			this.labelReadFilterIndex.Name = "labelReadFilterIndex";
			this.labelReadFilterIndex.Size = new System.Drawing.Size(144, 16);
			this.labelReadFilterIndex.TabIndex = 185;
			this.labelReadFilterIndex.Text = "Read-Filter Index";
			this.labelReadFilterIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelReadFilterDataTyp
			// 
			this.labelReadFilterDataTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelReadFilterDataTyp.Location = new System.Drawing.Point(24, 176);
			this.labelReadFilterDataTyp.Name = "labelReadFilterDataTyp";
			this.labelReadFilterDataTyp.Size = new System.Drawing.Size(144, 16);
			this.labelReadFilterDataTyp.TabIndex = 184;
			this.labelReadFilterDataTyp.Text = "Read-Filter Datentyp";
			this.labelReadFilterDataTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTechnologyFunktion
			// 
			this.labelTechnologyFunktion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTechnologyFunktion.Location = new System.Drawing.Point(24, 144);
			this.labelTechnologyFunktion.Name = "labelTechnologyFunktion";
			this.labelTechnologyFunktion.Size = new System.Drawing.Size(144, 16);
			this.labelTechnologyFunktion.TabIndex = 183;
			this.labelTechnologyFunktion.Text = "Technologiefunktion";
			this.labelTechnologyFunktion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTechnologyDevice
			// 
			this.labelTechnologyDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTechnologyDevice.Location = new System.Drawing.Point(24, 112);
			this.labelTechnologyDevice.Name = "labelTechnologyDevice";
			this.labelTechnologyDevice.Size = new System.Drawing.Size(144, 16);
			this.labelTechnologyDevice.TabIndex = 182;
			this.labelTechnologyDevice.Text = "Technologiegerät";
			this.labelTechnologyDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDeviceNumber
			// 
			this.labelDeviceNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDeviceNumber.Location = new System.Drawing.Point(24, 80);
			this.labelDeviceNumber.Name = "labelDeviceNumber";
			this.labelDeviceNumber.Size = new System.Drawing.Size(144, 16);
			this.labelDeviceNumber.TabIndex = 181;
			this.labelDeviceNumber.Text = "Gerätesachnummer";
			this.labelDeviceNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelInternalVersionNumber
			// 
			this.labelInternalVersionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInternalVersionNumber.Location = new System.Drawing.Point(24, 48);
			this.labelInternalVersionNumber.Name = "labelInternalVersionNumber";
			this.labelInternalVersionNumber.Size = new System.Drawing.Size(144, 16);
			this.labelInternalVersionNumber.TabIndex = 180;
			this.labelInternalVersionNumber.Text = "Interne Firmwareversion";
			this.labelInternalVersionNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDeviceTyp
			// 
			this.labelDeviceTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDeviceTyp.Location = new System.Drawing.Point(24, 16);
			this.labelDeviceTyp.Name = "labelDeviceTyp";
			this.labelDeviceTyp.Size = new System.Drawing.Size(144, 16);
			this.labelDeviceTyp.TabIndex = 179;
			this.labelDeviceTyp.Text = "Gerätetyp";
			this.labelDeviceTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelAutoScrollSize
			// 
			this.panelAutoScrollSize.Location = new System.Drawing.Point(24, 520);
			this.panelAutoScrollSize.Name = "panelAutoScrollSize";
			this.panelAutoScrollSize.Size = new System.Drawing.Size(144, 8);
			this.panelAutoScrollSize.TabIndex = 249;
			// 
			// VDIStandardOverview
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Controls.Add(this.panelAutoScrollSize);
			this.Controls.Add(this.labelAktuellerFehlerText);
			this.Controls.Add(this.labelAktuellerFehlerDp);
			this.Controls.Add(this.labelAktuellerFehler);
			this.Controls.Add(this.labelSachOptKenn3Text);
			this.Controls.Add(this.labelOptKenn3Text);
			this.Controls.Add(this.labelSachOptKenn2Text);
			this.Controls.Add(this.labelOptKenn2Text);
			this.Controls.Add(this.labelSachOptKenn1Text);
			this.Controls.Add(this.labelOptKenn1Text);
			this.Controls.Add(this.labelDevSeriesNumberText);
			this.Controls.Add(this.labelAttributTabVersText);
			this.Controls.Add(this.labelReadFilterIndexText);
			this.Controls.Add(this.labelReadFilterDataTypText);
			this.Controls.Add(this.labelTechnologyFunktionText);
			this.Controls.Add(this.labelTechnologyDeviceText);
			this.Controls.Add(this.labelDeviceNumberText);
			this.Controls.Add(this.labelInternalVersionNumberText);
			this.Controls.Add(this.labelDeviceTypText);
			this.Controls.Add(this.labelSachOptKenn3Dp);
			this.Controls.Add(this.labelOptKenn3Dp);
			this.Controls.Add(this.labelSachOptKenn2Dp);
			this.Controls.Add(this.labelOptKenn2Dp);
			this.Controls.Add(this.labelSachOptKenn1Dp);
			this.Controls.Add(this.labelOptKenn1Dp);
			this.Controls.Add(this.labelDevSeriesNumberDp);
			this.Controls.Add(this.labelAttributTabVersDp);
			this.Controls.Add(this.labelReadFilterIndexDp);
			this.Controls.Add(this.labelReadFilterDataTypDp);
			this.Controls.Add(this.labelTechnologyFunktionDp);
			this.Controls.Add(this.labelTechnologyDeviceDp);
			this.Controls.Add(this.labelDeviceNumberDp);
			this.Controls.Add(this.labelInternalVersionNumberDp);
			this.Controls.Add(this.labelDeviceTypDp);
			this.Controls.Add(this.labelSachOptKenn3);
			this.Controls.Add(this.labelOptKenn3);
			this.Controls.Add(this.labelSachOptKenn2);
			this.Controls.Add(this.labelOptKenn2);
			this.Controls.Add(this.labelSachOptKenn1);
			this.Controls.Add(this.labelOptKenn1);
			this.Controls.Add(this.labelDevSeriesNumber);
			this.Controls.Add(this.labelAttributTabVers);
			this.Controls.Add(this.labelReadFilterIndex);
			this.Controls.Add(this.labelReadFilterDataTyp);
			this.Controls.Add(this.labelTechnologyFunktion);
			this.Controls.Add(this.labelTechnologyDevice);
			this.Controls.Add(this.labelDeviceNumber);
			this.Controls.Add(this.labelInternalVersionNumber);
			this.Controls.Add(this.labelDeviceTyp);
			this.Name = "VDIStandardOverview";
			this.Size = new System.Drawing.Size(424, 544);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Fills the value labels from the record list and returns whether data was shown. With 18
		/// or fewer entries every value, including the error code, shows "???". The constructor
		/// ignores the result.
		/// </summary>
		private bool ShowStandardOverview(ArrayList data, int errorCode)
		{
			// Each of data[0] to data[18] is read, so at least 19 entries are needed. data[2] to
			// data[18] are unboxed with (int) casts, so they must be boxed Int32 values or an
			// InvalidCastException is thrown. data[0] is taken bit for bit as UInt32.
			if (data.Count > 18)
			{
			// Device-Type
			labelDeviceTypText.Text = IXSATO.Movidrive.Utilities.DeviceType.GetTypeString(unchecked((uint)(int)data[0]));
			// Firmware Version
			labelInternalVersionNumberText.Text = data[1].ToString();

			// Device Number and Device Number Status
			labelDeviceNumberText.Text = this.ParseDeviceNumberAndStatus((int)data[2], (int)data[3]);

			// Technology Device
			labelTechnologyDeviceText.Text = this.ParseTechnolgyDevice((int)data[4]);

			// Technology Functuion
			labelTechnologyFunktionText.Text = this.ParseTechnolgyFunktion((int)data[5]);
			
			// Filter Text
			labelReadFilterDataTypText.Text = this.ParseFilterData((int)data[6]);

			// Filter Index
			labelReadFilterIndexText.Text = this.ParseFilterIndex((int)data[7]);

			// Attribut Table Version
			labelAttributTabVersText.Text = this.ParseAttTabVers((int)data[8]);
		
			// Device Series Number
			labelDevSeriesNumberText.Text = this.ParseDevSeriesNumber((int)data[9]);
			
			// Option ID 1
			labelOptKenn1Text.Text = this.ParseOptKenn((int)data[10]);

			// Option RefNumber 1 and Status
			labelSachOptKenn1Text.Text = this.ParseOptSachAndStatus((int)data[11], (int)data[12]);
					
			// Option ID 2
			labelOptKenn2Text.Text = this.ParseOptKenn((int)data[13]);

			// Option RefNumber 2 and Status
			labelSachOptKenn2Text.Text = this.ParseOptSachAndStatus((int)data[14], (int)data[15]);

			// Option ID 3
			labelOptKenn3Text.Text = this.ParseOptKenn((int)data[16]);

			// Option RefNumber 3 and Status
			labelSachOptKenn3Text.Text = this.ParseOptSachAndStatus((int)data[17], (int)data[18]);
				
			// -1 means no current error and is shown as "---". Every other value is shown as its
			// decimal number, including 0.
			if (errorCode == -1)
			{
				this.labelAktuellerFehlerText.Text = "---";
			}
			else
			{
				this.labelAktuellerFehlerText.Text = errorCode.ToString();
			}


			// Returning here skips the "???" branch entirely, so a record with enough entries
			// never shows the placeholders.
			return true;

			}
			else
			{
			// Device-Type
			labelDeviceTypText.Text = "???";
			// Firmware Version
			labelInternalVersionNumberText.Text = "???";
			// Device Number and Device Number Status
			labelDeviceNumberText.Text = "???";
			// Technology Device
			labelTechnologyDeviceText.Text = "???";
			// Technology Functuion
			labelTechnologyFunktionText.Text = "???";
			// Filter Text
			labelReadFilterDataTypText.Text = "???";
			// Filter Index
			labelReadFilterIndexText.Text = "???";
			// Attribut Table Version
			labelAttributTabVersText.Text = "???";
			// Device Series Number
			labelDevSeriesNumberText.Text = "???";
			// Option ID 1
			labelOptKenn1Text.Text = "???";
			// Option RefNumber 1 and Status
			labelSachOptKenn1Text.Text = "???";		
			// Option ID 2
			labelOptKenn2Text.Text = "???";
			// Option RefNumber 2 and Status
			labelSachOptKenn2Text.Text = "???";
			// Option ID 3
			labelOptKenn3Text.Text = "???";
			// Option RefNumber 3 and Status
			labelSachOptKenn3Text.Text = "???";
			// Current error code
			labelAktuellerFehlerText.Text = "???";	

			return false;
			}
		}
		/// <summary>
		/// Replace Character at defined index
		/// </summary>
		private string ReplaceAtIndex(string sString, char cChar, int nIndex)
		{
			// An index past the end returns the string unchanged. A negative index is not checked
			// and would fail in Substring.
			if (nIndex >= sString.Length)
			{
				return sString;
			}

			string left, right;
			// When the index is the last character nothing follows it, so ("abc", 'X', 2) gives
			// "abX".
			if (nIndex == sString.Length - 1)
				right = "";
			else
				right = sString.Substring(nIndex+1);

			// Substring(0, nIndex) keeps everything before the replaced position, so index 0 gives
			// an empty left part and ("abc", 'X', 0) gives "Xbc".
			left = sString.Substring(0, nIndex);

			// Concatenating the char with the two strings inserts its single character between
			// them.
			string s = left + cChar + right;
			
			return s;
		}
		/// <summary>
		/// Bit 28 (0x10000000) selects the hex form. For example, 0x10001234 with status 7 masks to
		/// 0x1234, which gives "1234", then "123X", and finally "123X.7". Without that bit, the
		/// number prints in decimal, e.g. 12345 with 2 gives "12345.2", and a negative number keeps
		/// its minus sign.
		/// </summary>
		private string ParseDeviceNumberAndStatus(int nNumber, int nStatus)
		{
			string sNumber;
			
			// Test for hex-number
			if ((nNumber & 0x10000000) == 0x10000000)
			{				
				string sNumberHex;
				// The mask clears the top four bits, so the value stays non-negative even when bit
				// 31 was set.
				int nNumberHex = nNumber & 0x0FFFFFFF;
				// Convert.ToString with base 16 writes lowercase digits without leading zeros, so
				// a masked value of 0 gives "0" and ends up as "X".
				sNumberHex = Convert.ToString(nNumberHex, 16);
				
				// Replace last hex-digit with 'X'
				sNumber = this.ReplaceAtIndex(sNumberHex, 'X', sNumberHex.Length - 1) + "." + nStatus.ToString();
			}

			else
			{
				sNumber = nNumber.ToString() + "." + nStatus.ToString();
			}
		
			return sNumber;
	
		}
		/// <summary>
		/// Returns "ja" or "nein" for the Technologiegerät row.
		/// </summary>
		private string ParseTechnolgyDevice(int nValue)
		{
			string sReturn;
			// Only exactly 1 counts as yes. Any other value, including 2 or -1, shows "nein".
			if (nValue == 1)
				sReturn = "ja";
			else
				sReturn = "nein";

			return sReturn;

		}
		/// <summary>
		/// Maps the technology function code 0 to 3 to its German name. Any unknown code falls to
		/// the default and also reads "Standard", so an unknown code cannot be told apart from 0 on
		/// screen.
		/// </summary>
		private string ParseTechnolgyFunktion(int nValue)
		{
		string sDevFunktion;
		
		switch(nValue)
		{
			// T_STANDARD
			case 0:
				sDevFunktion = "Standard";
				break;
			// T_KURVENSCHEIBE
			case 1:
				sDevFunktion = "Kurvenscheibe";
				break;

			// T_INNERER_SYNCHRONLAUF
			case 2:
				sDevFunktion = "Interner Synchronlauf";
				break;
			// T_AUTO_ASR
			case 3:
				sDevFunktion = "Auto-ASR";
				break;
			// defaut
			default:
				sDevFunktion = "Standard";
				break;		
				
		}	
				
		return sDevFunktion;

		}

		/// <summary>
		/// Maps the read-filter data type code to German text. The table covers 0 to 14 plus the
		/// two single codes 99 and 100.
		/// </summary>
		private string ParseFilterData(int nValue)
		{

		   string sFilterData;
		   switch (nValue)
		   {
			   //	FILTER_ALLES        0
				case 0:
					sFilterData = "alle Datentypen";
					break;
			   //	FILTER_GERAETEPARAM	1
				case 1:
				sFilterData = "Geräteparameter";
				break;
				//	FILTER_PARAM_TABELLE 2
				case 2:
				sFilterData = "Parametertabelle";
				break;
				//	FILTER_EEPROM_LTG	3
				case 3:
				sFilterData = "EEPROM Leistungsteil";
				break;
				//	FILTER_EEPROM_KPF	4
				case 4:
				sFilterData = "EEPROM Steuerkopf";
				break;
				//	FILTER_PROJEKTDATEN	5
				case 5:
				sFilterData = "Projektdaten";
				break;
				//	FILTER_KURVENDATEN 6
				case 6:
				sFilterData = "Kurvendaten";
				break;
				//	FILTER_TYPENSCHILD7 7
				case 7:
				sFilterData = "Typenschilddaten";
				break;
				//	FILTER_USERDATEN 8
				case 8:
				sFilterData = "Scratch Pad";
				break;
				//	FILTER_QM 9
				case 9:
				// The text for code 9 is displayed exactly as written here.
				sFilterData = "Kurzmenü des Hanbediengerätes";
				break;
				//	FILTER_VARNAMEN	10
				case 10:
				sFilterData = "Bezeichnung (Text) der IPOS-Variablen";
				break;
				//	FILTER_INFOBEREICH IPOS	11
				case 11:
				sFilterData = "Info-Bereich für IPOS";
				break;
				//	FILTER_CANOPEN_DATEN	12
				case 12:
				sFilterData = "CanOpen-Daten";
				break;
				//	FILTER_SCOPE_DATEN	13
				 case 13:
				sFilterData = "Scope-Daten";
				break;
				//	FILTER_TRACE_DATEN	14
				 case 14:
				sFilterData = "Trace-Daten";
				break;
				
				//99	Firmware Handbediengerät
				 case 99:
				sFilterData = "Firmware Handbediengerät";
				break;
				//100	Kennzeichnung Umrichter
				 case 100:
				sFilterData = "Kennzeichnung Umrichter";
				break;
				
				// Codes 15 to 98 and any other unlisted code show "unbekannt".
				default:
				sFilterData = "unbekannt"; 
				break;
		   }

		   return sFilterData;
		}

		/// <summary>
		/// Only exact matches count, so for example 10001 or 10299 is not in the table and falls to
		/// the default.
		/// </summary>
		private string ParseFilterIndex(int nValue)
		{
			string sFilterIndex;
			switch (nValue)
			{
				// INDEX_SHELLMERKER
				case 10000:
				sFilterIndex = "Shellmerker";
				break;
				// INDEX_QSDATEN
				case 10250:
				sFilterIndex = "QSDaten";
				break;
				// INDEX_STROMTAB
				case 10300:
				sFilterIndex = "Stromtabellen";
				break;
				// INDEX_FLUSSTAB
				case 10600:
				sFilterIndex = "Flusstabellen";
				break;
				// INDEX_IPOS_DATEN
				case 11000:
				sFilterIndex = "IPOS-Daten";
				break;
				// INDEX_IPOS_PROGRAMM
				case 16000:
				sFilterIndex = "IPOS-Programm";
				break;
				// INDEX_KURVENDATEN
				 case 20000:
				// Only 20000 itself is labelled as curve 0. Higher indexes are not matched as
				// later curves.
				sFilterIndex = "Kurvendaten (Kurve 0)";
				break;
				

				// Any unlisted index, including 0, shows "alle Datentypen" instead of an unknown
				// marker.
				default:
					sFilterIndex = "alle Datentypen"; 
				break;
				
			}

			return sFilterIndex;
		}
		/// <summary>
		/// Used for the attribute table version row and prints any non-zero value in decimal,
		/// including negatives.
		/// </summary>
		private string ParseAttTabVers(int nValue)
		{
			string sAttTabVers;

			// Zero is treated as "not set" and shown as "---".
			if (nValue == 0)
			{
				sAttTabVers = "---";
			}
			else
			{
				sAttTabVers = nValue.ToString();
			}

			return sAttTabVers;
		}
		/// <summary>
		/// Same zero-to-"---" rule as ParseAttTabVers, applied to the device series number.
		/// </summary>
		private string ParseDevSeriesNumber(int nValue)
		{
			string sDevSeriesNumber;

			// Zero is treated as "not set" and shown as "---".
			if (nValue == 0)
			{
				sDevSeriesNumber = "---";
			}
			else
			{
				sDevSeriesNumber = nValue.ToString();
			}

			return sDevSeriesNumber;
		}
		/// <summary>
		/// Shared by all three option ID rows (data[10], data[13] and data[16]), so a change here
		/// affects each slot.
		/// </summary>
		private string ParseOptKenn(int nValue)
		{
			string sReturn;
			// Zero means no option in this slot and is shown as "---".
			if (nValue == 0)
			{
				sReturn = "---";
			}
			else
			{
				sReturn = nValue.ToString();
			}

			return sReturn;

		}
		/// <summary>
		/// A zero part number shows "---" and the status is not shown at all. Otherwise the result
		/// is "number.status", e.g. 1234 with 5 gives "1234.5".
		/// </summary>
		private string ParseOptSachAndStatus(int nSachnummer, int nStatus)
		{
			string sOptSach;

			// Only the part number is tested, so a zero status still prints as ".0".
			if (nSachnummer == 0)
			{
				sOptSach = "---";
			}
			else
			{
				// Both parts print in plain decimal, so a status of -1 gives for example
				// "1234.-1".
				sOptSach = nSachnummer.ToString() + "." + nStatus.ToString();
			}

			return sOptSach;
		}
	}
}
