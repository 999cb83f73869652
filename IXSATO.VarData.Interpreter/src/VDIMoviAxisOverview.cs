/*
 * Turns a list of device integers and two error codes into a table of German display texts in a
 * scrolling user control. The constructor first builds every label through InitializeComponent,
 * then calls ShowMoviAxisOverview once. That method reads list entries 1 to 25 by position, hands
 * each value to a small Parse helper that maps a code or scaled number to text, and writes the
 * result into the matching value label. ReplaceAtIndex serves only ParseDeviceNumberAndStatus. The
 * label fields are the only state, and nothing writes to them after construction.
 */
namespace IXSATO.VarData.Interpreter {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// This is a read-only panel whose content is fixed at construction and never refreshed. Rows
	/// sit 32 px apart, with the caption at x=24, the colon at x=176 and the value at x=200.
	/// </summary>
	public class VDIMoviAxisOverview : UserControl {
		/// <summary>
		/// Each row is built from three labels that share a stem: the plain name is the fixed
		/// caption, the Dp label holds the colon, and the Text label receives the decoded value.
		/// Only the Text labels are written by ShowMoviAxisOverview.
		/// </summary>
		private Label labelGebersystemText;
        private Label labelBussystemText;
        private Label labelNennstromText;
        private Label labelSpannungsbereichText;
        private Label labelLeistungText;
        private Label labelGeraeteVarianteText;
        private Label labelGebersystemDp;
        private Label labelBussystemDp;
        private Label labelNennstromDp;
        private Label labelSpannungsbereichDp;
        private Label labelLeistungDp;
        private Label labelGeraeteVarianteDp;
        private Label labelGebersystem;
        private Label labelBussystem;
        private Label labelNennstrom;
        private Label labelSpannungsbereich;
        private Label labelLeistung;
        private Label labelGeraeteVariante;
        /// <summary>
        /// These two rows take their values from the errorCode and subErrorCode constructor
        /// arguments, not from the list, and they form the last two rows at y=688 and y=720.
        /// </summary>
        private Label labelAktuellerSubFehlerText;
        private Label labelAktuellerSubFehlerDp;
        private Label labelAktuellerSubFehler;
        private Label labelAktuellerFehlerText;
        private Label labelAktuellerFehlerDp;
        private Label labelAktuellerFehler;
        /// <summary>
        /// The option block covers three options with two rows each. The Optionskennung row uses
        /// one list entry, and the Sachnummer row joins two entries as number and status.
        /// </summary>
        private Label labelSachOptKenn3Text;
        private Label labelOptKenn3Text;
        private Label labelSachOptKenn2Text;
        private Label labelOptKenn2Text;
        private Label labelSachOptKenn1Text;
        private Label labelOptKenn1Text;
        private Label labelDevSeriesNumberText;
        private Label labelAttributTabVersText;
        private Label labelReadFilterIndexText;
        private Label labelReadFilterDataTypText;
        private Label labelTechnologyFunktionText;
        private Label labelTechnologyDeviceText;
        private Label labelDeviceNumberText;
        private Label labelInternalVersionNumberText;
        private Label labelDeviceTypText;
        private Label labelSachOptKenn3Dp;
        private Label labelOptKenn3Dp;
        private Label labelSachOptKenn2Dp;
        private Label labelOptKenn2Dp;
        private Label labelSachOptKenn1Dp;
        private Label labelOptKenn1Dp;
        private Label labelDevSeriesNumberDp;
        private Label labelAttributTabVersDp;
        private Label labelReadFilterIndexDp;
        private Label labelReadFilterDataTypDp;        
        private Label labelTechnologyFunktionDp;
        private Label labelTechnologyDeviceDp;
        private Label labelDeviceNumberDp;
        private Label labelInternalVersionNumberDp;
        private Label labelDeviceTypDp;
        private Label labelSachOptKenn3;
        private Label labelOptKenn3;
        private Label labelSachOptKenn2;
        private Label labelOptKenn2;
        private Label labelSachOptKenn1;
        private Label labelOptKenn1;
        private Label labelDevSeriesNumber;
        private Label labelAttributTabVers;
        private Label labelReadFilterIndex;
        private Label labelReadFilterDataTyp;
        private Label labelTechnologyFunktion;
        private Label labelTechnologyDevice;
        private Label labelDeviceNumber;
        private Label labelInternalVersionNumber;
        private Label labelDeviceTyp;
        private Panel panelAutoScrollSize;
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips its
		/// own branch.
		/// </summary>
		private Container components = null;

        #region Constructor / Destructor
		/// <summary>
		/// InitializeComponent must run first, because it creates the labels that
		/// ShowMoviAxisOverview writes into.
		/// </summary>
		public VDIMoviAxisOverview (ArrayList data, int errorCode, int subErrorCode) {
			InitializeComponent ();
			// No exception handling surrounds this call. A null list or a list entry that is not a
			// boxed int throws out of the constructor, and no control is returned.
			ShowMoviAxisOverview(data, errorCode, subErrorCode);
		}
		protected override void	Dispose (bool disposing) {
			// The container is disposed only on an explicit Dispose, when disposing is true, and
			// not from the finalizer path. base.Dispose then releases the child labels added to
			// Controls.
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
		#endregion 
        #region Component Designer generated code
        /// <summary>
        /// Each value label has AutoSize set so long decoded texts are not clipped. The empty
        /// panelAutoScrollSize at y=744 reaches below the last row, which ends at 736. Because
        /// AutoScroll sizes the scroll area from child bounds, this keeps the error rows fully
        /// reachable. Move the panel down if rows are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGebersystemText = new System.Windows.Forms.Label();
            this.labelBussystemText = new System.Windows.Forms.Label();
            this.labelNennstromText = new System.Windows.Forms.Label();
            this.labelSpannungsbereichText = new System.Windows.Forms.Label();
            this.labelLeistungText = new System.Windows.Forms.Label();
            this.labelGeraeteVarianteText = new System.Windows.Forms.Label();
            this.labelGebersystemDp = new System.Windows.Forms.Label();
            this.labelBussystemDp = new System.Windows.Forms.Label();
            this.labelNennstromDp = new System.Windows.Forms.Label();
            this.labelSpannungsbereichDp = new System.Windows.Forms.Label();
            this.labelLeistungDp = new System.Windows.Forms.Label();
            this.labelGeraeteVarianteDp = new System.Windows.Forms.Label();
            this.labelGebersystem = new System.Windows.Forms.Label();
            this.labelBussystem = new System.Windows.Forms.Label();
            this.labelNennstrom = new System.Windows.Forms.Label();
            this.labelSpannungsbereich = new System.Windows.Forms.Label();
            this.labelLeistung = new System.Windows.Forms.Label();
            this.labelGeraeteVariante = new System.Windows.Forms.Label();
            this.labelAktuellerSubFehlerText = new System.Windows.Forms.Label();
            this.labelAktuellerSubFehlerDp = new System.Windows.Forms.Label();
            this.labelAktuellerSubFehler = new System.Windows.Forms.Label();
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
            // labelGebersystemText
            // 
            this.labelGebersystemText.AutoSize = true;
            this.labelGebersystemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGebersystemText.Location = new System.Drawing.Point(200, 208);
            this.labelGebersystemText.Name = "labelGebersystemText";
            this.labelGebersystemText.Size = new System.Drawing.Size(122, 16);
            this.labelGebersystemText.TabIndex = 247;
            this.labelGebersystemText.Text = "labelGebersystemText";
            this.labelGebersystemText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBussystemText
            // 
            this.labelBussystemText.AutoSize = true;
            this.labelBussystemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBussystemText.Location = new System.Drawing.Point(200, 176);
            this.labelBussystemText.Name = "labelBussystemText";
            this.labelBussystemText.Size = new System.Drawing.Size(110, 16);
            this.labelBussystemText.TabIndex = 246;
            this.labelBussystemText.Text = "labelBussystemText";
            this.labelBussystemText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNennstromText
            // 
            this.labelNennstromText.AutoSize = true;
            this.labelNennstromText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNennstromText.Location = new System.Drawing.Point(200, 144);
            this.labelNennstromText.Name = "labelNennstromText";
            this.labelNennstromText.Size = new System.Drawing.Size(87, 16);
            this.labelNennstromText.TabIndex = 245;
            this.labelNennstromText.Text = "labelNennstrom";
            this.labelNennstromText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSpannungsbereichText
            // 
            this.labelSpannungsbereichText.AutoSize = true;
            this.labelSpannungsbereichText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpannungsbereichText.Location = new System.Drawing.Point(200, 112);
            this.labelSpannungsbereichText.Name = "labelSpannungsbereichText";
            this.labelSpannungsbereichText.Size = new System.Drawing.Size(150, 16);
            this.labelSpannungsbereichText.TabIndex = 244;
            this.labelSpannungsbereichText.Text = "labelSpannungsbereichText";
            this.labelSpannungsbereichText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLeistungText
            // 
            this.labelLeistungText.AutoSize = true;
            this.labelLeistungText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeistungText.Location = new System.Drawing.Point(200, 80);
            this.labelLeistungText.Name = "labelLeistungText";
            this.labelLeistungText.Size = new System.Drawing.Size(97, 16);
            this.labelLeistungText.TabIndex = 243;
            this.labelLeistungText.Text = "labelLeistungText";
            this.labelLeistungText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGeraeteVarianteText
            // 
            this.labelGeraeteVarianteText.AutoSize = true;
            this.labelGeraeteVarianteText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGeraeteVarianteText.Location = new System.Drawing.Point(200, 48);
            this.labelGeraeteVarianteText.Name = "labelGeraeteVarianteText";
            this.labelGeraeteVarianteText.Size = new System.Drawing.Size(139, 16);
            this.labelGeraeteVarianteText.TabIndex = 242;
            this.labelGeraeteVarianteText.Text = "labelGeraeteVarianteText";
            this.labelGeraeteVarianteText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGebersystemDp
            // 
            this.labelGebersystemDp.AutoSize = true;
            this.labelGebersystemDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGebersystemDp.Location = new System.Drawing.Point(176, 208);
            this.labelGebersystemDp.Name = "labelGebersystemDp";
            this.labelGebersystemDp.Size = new System.Drawing.Size(8, 16);
            this.labelGebersystemDp.TabIndex = 241;
            this.labelGebersystemDp.Text = ":";
            this.labelGebersystemDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBussystemDp
            // 
            this.labelBussystemDp.AutoSize = true;
            this.labelBussystemDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBussystemDp.Location = new System.Drawing.Point(176, 176);
            this.labelBussystemDp.Name = "labelBussystemDp";
            this.labelBussystemDp.Size = new System.Drawing.Size(8, 16);
            this.labelBussystemDp.TabIndex = 240;
            this.labelBussystemDp.Text = ":";
            this.labelBussystemDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNennstromDp
            // 
            this.labelNennstromDp.AutoSize = true;
            this.labelNennstromDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNennstromDp.Location = new System.Drawing.Point(176, 144);
            this.labelNennstromDp.Name = "labelNennstromDp";
            this.labelNennstromDp.Size = new System.Drawing.Size(8, 16);
            this.labelNennstromDp.TabIndex = 239;
            this.labelNennstromDp.Text = ":";
            this.labelNennstromDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSpannungsbereichDp
            // 
            this.labelSpannungsbereichDp.AutoSize = true;
            this.labelSpannungsbereichDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpannungsbereichDp.Location = new System.Drawing.Point(176, 112);
            this.labelSpannungsbereichDp.Name = "labelSpannungsbereichDp";
            this.labelSpannungsbereichDp.Size = new System.Drawing.Size(8, 16);
            this.labelSpannungsbereichDp.TabIndex = 238;
            this.labelSpannungsbereichDp.Text = ":";
            this.labelSpannungsbereichDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLeistungDp
            // 
            this.labelLeistungDp.AutoSize = true;
            this.labelLeistungDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeistungDp.Location = new System.Drawing.Point(176, 80);
            this.labelLeistungDp.Name = "labelLeistungDp";
            this.labelLeistungDp.Size = new System.Drawing.Size(8, 16);
            this.labelLeistungDp.TabIndex = 237;
            this.labelLeistungDp.Text = ":";
            this.labelLeistungDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGeraeteVarianteDp
            // 
            this.labelGeraeteVarianteDp.AutoSize = true;
            this.labelGeraeteVarianteDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGeraeteVarianteDp.Location = new System.Drawing.Point(176, 48);
            this.labelGeraeteVarianteDp.Name = "labelGeraeteVarianteDp";
            this.labelGeraeteVarianteDp.Size = new System.Drawing.Size(8, 16);
            this.labelGeraeteVarianteDp.TabIndex = 236;
            this.labelGeraeteVarianteDp.Text = ":";
            this.labelGeraeteVarianteDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGebersystem
            // 
            this.labelGebersystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGebersystem.Location = new System.Drawing.Point(24, 208);
            this.labelGebersystem.Name = "labelGebersystem";
            this.labelGebersystem.Size = new System.Drawing.Size(144, 16);
            this.labelGebersystem.TabIndex = 235;
            this.labelGebersystem.Text = "Standard Gebersytem";
            this.labelGebersystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBussystem
            // 
            this.labelBussystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBussystem.Location = new System.Drawing.Point(24, 176);
            this.labelBussystem.Name = "labelBussystem";
            this.labelBussystem.Size = new System.Drawing.Size(144, 16);
            this.labelBussystem.TabIndex = 234;
            this.labelBussystem.Text = "Standard-Bussystem";
            this.labelBussystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNennstrom
            // 
            this.labelNennstrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNennstrom.Location = new System.Drawing.Point(24, 144);
            this.labelNennstrom.Name = "labelNennstrom";
            this.labelNennstrom.Size = new System.Drawing.Size(144, 16);
            this.labelNennstrom.TabIndex = 233;
            this.labelNennstrom.Text = "Nennstrom";
            this.labelNennstrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSpannungsbereich
            // 
            this.labelSpannungsbereich.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpannungsbereich.Location = new System.Drawing.Point(24, 112);
            this.labelSpannungsbereich.Name = "labelSpannungsbereich";
            this.labelSpannungsbereich.Size = new System.Drawing.Size(144, 16);
            this.labelSpannungsbereich.TabIndex = 232;
            this.labelSpannungsbereich.Text = "Spannungsbereich";
            this.labelSpannungsbereich.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLeistung
            // 
            this.labelLeistung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeistung.Location = new System.Drawing.Point(24, 80);
            this.labelLeistung.Name = "labelLeistung";
            this.labelLeistung.Size = new System.Drawing.Size(144, 16);
            this.labelLeistung.TabIndex = 231;
            this.labelLeistung.Text = "Leistung";
            this.labelLeistung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGeraeteVariante
            // 
            this.labelGeraeteVariante.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGeraeteVariante.Location = new System.Drawing.Point(24, 48);
            this.labelGeraeteVariante.Name = "labelGeraeteVariante";
            this.labelGeraeteVariante.Size = new System.Drawing.Size(144, 16);
            this.labelGeraeteVariante.TabIndex = 230;
            this.labelGeraeteVariante.Text = "Gerätevariante";
            this.labelGeraeteVariante.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAktuellerSubFehlerText
            // 
            this.labelAktuellerSubFehlerText.AutoSize = true;
            this.labelAktuellerSubFehlerText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAktuellerSubFehlerText.Location = new System.Drawing.Point(200, 720);
            this.labelAktuellerSubFehlerText.Name = "labelAktuellerSubFehlerText";
            this.labelAktuellerSubFehlerText.Size = new System.Drawing.Size(153, 16);
            this.labelAktuellerSubFehlerText.TabIndex = 229;
            this.labelAktuellerSubFehlerText.Text = "labelAktuellerSubFehlerText";
            this.labelAktuellerSubFehlerText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAktuellerSubFehlerDp
            // 
            this.labelAktuellerSubFehlerDp.AutoSize = true;
            this.labelAktuellerSubFehlerDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAktuellerSubFehlerDp.Location = new System.Drawing.Point(176, 720);
            this.labelAktuellerSubFehlerDp.Name = "labelAktuellerSubFehlerDp";
            this.labelAktuellerSubFehlerDp.Size = new System.Drawing.Size(8, 16);
            this.labelAktuellerSubFehlerDp.TabIndex = 228;
            this.labelAktuellerSubFehlerDp.Text = ":";
            this.labelAktuellerSubFehlerDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAktuellerSubFehler
            // 
            this.labelAktuellerSubFehler.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAktuellerSubFehler.Location = new System.Drawing.Point(24, 720);
            this.labelAktuellerSubFehler.Name = "labelAktuellerSubFehler";
            this.labelAktuellerSubFehler.Size = new System.Drawing.Size(144, 16);
            this.labelAktuellerSubFehler.TabIndex = 227;
            this.labelAktuellerSubFehler.Text = "Aktueller Sub-Fehler-Code";
            this.labelAktuellerSubFehler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAktuellerFehlerText
            // 
            this.labelAktuellerFehlerText.AutoSize = true;
            this.labelAktuellerFehlerText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAktuellerFehlerText.Location = new System.Drawing.Point(200, 688);
            this.labelAktuellerFehlerText.Name = "labelAktuellerFehlerText";
            this.labelAktuellerFehlerText.Size = new System.Drawing.Size(132, 16);
            this.labelAktuellerFehlerText.TabIndex = 226;
            this.labelAktuellerFehlerText.Text = "labelAktuellerFehlerText";
            this.labelAktuellerFehlerText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAktuellerFehlerDp
            // 
            this.labelAktuellerFehlerDp.AutoSize = true;
            this.labelAktuellerFehlerDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAktuellerFehlerDp.Location = new System.Drawing.Point(176, 688);
            this.labelAktuellerFehlerDp.Name = "labelAktuellerFehlerDp";
            this.labelAktuellerFehlerDp.Size = new System.Drawing.Size(8, 16);
            this.labelAktuellerFehlerDp.TabIndex = 225;
            this.labelAktuellerFehlerDp.Text = ":";
            this.labelAktuellerFehlerDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAktuellerFehler
            // 
            this.labelAktuellerFehler.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAktuellerFehler.Location = new System.Drawing.Point(24, 688);
            this.labelAktuellerFehler.Name = "labelAktuellerFehler";
            this.labelAktuellerFehler.Size = new System.Drawing.Size(144, 16);
            this.labelAktuellerFehler.TabIndex = 224;
            this.labelAktuellerFehler.Text = "Aktueller Fehler-Code";
            this.labelAktuellerFehler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn3Text
            // 
            this.labelSachOptKenn3Text.AutoSize = true;
            this.labelSachOptKenn3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn3Text.Location = new System.Drawing.Point(200, 656);
            this.labelSachOptKenn3Text.Name = "labelSachOptKenn3Text";
            this.labelSachOptKenn3Text.Size = new System.Drawing.Size(132, 16);
            this.labelSachOptKenn3Text.TabIndex = 223;
            this.labelSachOptKenn3Text.Text = "labelSachOptKenn3Text";
            this.labelSachOptKenn3Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn3Text
            // 
            this.labelOptKenn3Text.AutoSize = true;
            this.labelOptKenn3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn3Text.Location = new System.Drawing.Point(200, 624);
            this.labelOptKenn3Text.Name = "labelOptKenn3Text";
            this.labelOptKenn3Text.Size = new System.Drawing.Size(105, 16);
            this.labelOptKenn3Text.TabIndex = 222;
            this.labelOptKenn3Text.Text = "labelOptKenn3Text";
            this.labelOptKenn3Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn2Text
            // 
            this.labelSachOptKenn2Text.AutoSize = true;
            this.labelSachOptKenn2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn2Text.Location = new System.Drawing.Point(200, 592);
            this.labelSachOptKenn2Text.Name = "labelSachOptKenn2Text";
            this.labelSachOptKenn2Text.Size = new System.Drawing.Size(132, 16);
            this.labelSachOptKenn2Text.TabIndex = 221;
            this.labelSachOptKenn2Text.Text = "labelSachOptKenn2Text";
            this.labelSachOptKenn2Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn2Text
            // 
            this.labelOptKenn2Text.AutoSize = true;
            this.labelOptKenn2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn2Text.Location = new System.Drawing.Point(200, 560);
            this.labelOptKenn2Text.Name = "labelOptKenn2Text";
            this.labelOptKenn2Text.Size = new System.Drawing.Size(105, 16);
            this.labelOptKenn2Text.TabIndex = 220;
            this.labelOptKenn2Text.Text = "labelOptKenn2Text";
            this.labelOptKenn2Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn1Text
            // 
            this.labelSachOptKenn1Text.AutoSize = true;
            this.labelSachOptKenn1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn1Text.Location = new System.Drawing.Point(200, 528);
            this.labelSachOptKenn1Text.Name = "labelSachOptKenn1Text";
            this.labelSachOptKenn1Text.Size = new System.Drawing.Size(132, 16);
            this.labelSachOptKenn1Text.TabIndex = 219;
            this.labelSachOptKenn1Text.Text = "labelSachOptKenn1Text";
            this.labelSachOptKenn1Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn1Text
            // 
            this.labelOptKenn1Text.AutoSize = true;
            this.labelOptKenn1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn1Text.Location = new System.Drawing.Point(200, 496);
            this.labelOptKenn1Text.Name = "labelOptKenn1Text";
            this.labelOptKenn1Text.Size = new System.Drawing.Size(105, 16);
            this.labelOptKenn1Text.TabIndex = 218;
            this.labelOptKenn1Text.Text = "labelOptKenn1Text";
            this.labelOptKenn1Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDevSeriesNumberText
            // 
            this.labelDevSeriesNumberText.AutoSize = true;
            this.labelDevSeriesNumberText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevSeriesNumberText.Location = new System.Drawing.Point(200, 464);
            this.labelDevSeriesNumberText.Name = "labelDevSeriesNumberText";
            this.labelDevSeriesNumberText.Size = new System.Drawing.Size(148, 16);
            this.labelDevSeriesNumberText.TabIndex = 217;
            this.labelDevSeriesNumberText.Text = "labelDevSeriesNumberText";
            this.labelDevSeriesNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAttributTabVersText
            // 
            this.labelAttributTabVersText.AutoSize = true;
            this.labelAttributTabVersText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAttributTabVersText.Location = new System.Drawing.Point(200, 432);
            this.labelAttributTabVersText.Name = "labelAttributTabVersText";
            this.labelAttributTabVersText.Size = new System.Drawing.Size(134, 16);
            this.labelAttributTabVersText.TabIndex = 216;
            this.labelAttributTabVersText.Text = "labelAttributTabVersText";
            this.labelAttributTabVersText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReadFilterIndexText
            // 
            this.labelReadFilterIndexText.AutoSize = true;
            this.labelReadFilterIndexText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReadFilterIndexText.Location = new System.Drawing.Point(200, 400);
            this.labelReadFilterIndexText.Name = "labelReadFilterIndexText";
            this.labelReadFilterIndexText.Size = new System.Drawing.Size(136, 16);
            this.labelReadFilterIndexText.TabIndex = 215;
            this.labelReadFilterIndexText.Text = "labelReadFilterIndexText";
            this.labelReadFilterIndexText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReadFilterDataTypText
            // 
            this.labelReadFilterDataTypText.AutoSize = true;
            this.labelReadFilterDataTypText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReadFilterDataTypText.Location = new System.Drawing.Point(200, 368);
            this.labelReadFilterDataTypText.Name = "labelReadFilterDataTypText";
            this.labelReadFilterDataTypText.Size = new System.Drawing.Size(151, 16);
            this.labelReadFilterDataTypText.TabIndex = 214;
            this.labelReadFilterDataTypText.Text = "labelReadFilterDataTypText";
            this.labelReadFilterDataTypText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTechnologyFunktionText
            // 
            this.labelTechnologyFunktionText.AutoSize = true;
            this.labelTechnologyFunktionText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTechnologyFunktionText.Location = new System.Drawing.Point(200, 336);
            this.labelTechnologyFunktionText.Name = "labelTechnologyFunktionText";
            this.labelTechnologyFunktionText.Size = new System.Drawing.Size(158, 16);
            this.labelTechnologyFunktionText.TabIndex = 213;
            this.labelTechnologyFunktionText.Text = "labelTechnologyFunktionText";
            this.labelTechnologyFunktionText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTechnologyDeviceText
            // 
            this.labelTechnologyDeviceText.AutoSize = true;
            this.labelTechnologyDeviceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTechnologyDeviceText.Location = new System.Drawing.Point(200, 304);
            this.labelTechnologyDeviceText.Name = "labelTechnologyDeviceText";
            this.labelTechnologyDeviceText.Size = new System.Drawing.Size(149, 16);
            this.labelTechnologyDeviceText.TabIndex = 212;
            this.labelTechnologyDeviceText.Text = "labelTechnologyDeviceText";
            this.labelTechnologyDeviceText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDeviceNumberText
            // 
            this.labelDeviceNumberText.AutoSize = true;
            this.labelDeviceNumberText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceNumberText.Location = new System.Drawing.Point(200, 272);
            this.labelDeviceNumberText.Name = "labelDeviceNumberText";
            this.labelDeviceNumberText.Size = new System.Drawing.Size(130, 16);
            this.labelDeviceNumberText.TabIndex = 211;
            this.labelDeviceNumberText.Text = "labelDeviceNumberText";
            this.labelDeviceNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInternalVersionNumberText
            // 
            this.labelInternalVersionNumberText.AutoSize = true;
            this.labelInternalVersionNumberText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInternalVersionNumberText.Location = new System.Drawing.Point(200, 240);
            this.labelInternalVersionNumberText.Name = "labelInternalVersionNumberText";
            this.labelInternalVersionNumberText.Size = new System.Drawing.Size(174, 16);
            this.labelInternalVersionNumberText.TabIndex = 210;
            this.labelInternalVersionNumberText.Text = "labelInternalVersionNumberText";
            this.labelInternalVersionNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDeviceTypText
            // 
            this.labelDeviceTypText.AutoSize = true;
            this.labelDeviceTypText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.labelSachOptKenn3Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn3Dp.Location = new System.Drawing.Point(176, 656);
            this.labelSachOptKenn3Dp.Name = "labelSachOptKenn3Dp";
            this.labelSachOptKenn3Dp.Size = new System.Drawing.Size(8, 16);
            this.labelSachOptKenn3Dp.TabIndex = 208;
            this.labelSachOptKenn3Dp.Text = ":";
            this.labelSachOptKenn3Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn3Dp
            // 
            this.labelOptKenn3Dp.AutoSize = true;
            this.labelOptKenn3Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn3Dp.Location = new System.Drawing.Point(176, 624);
            this.labelOptKenn3Dp.Name = "labelOptKenn3Dp";
            this.labelOptKenn3Dp.Size = new System.Drawing.Size(8, 16);
            this.labelOptKenn3Dp.TabIndex = 207;
            this.labelOptKenn3Dp.Text = ":";
            this.labelOptKenn3Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn2Dp
            // 
            this.labelSachOptKenn2Dp.AutoSize = true;
            this.labelSachOptKenn2Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn2Dp.Location = new System.Drawing.Point(176, 592);
            this.labelSachOptKenn2Dp.Name = "labelSachOptKenn2Dp";
            this.labelSachOptKenn2Dp.Size = new System.Drawing.Size(8, 16);
            this.labelSachOptKenn2Dp.TabIndex = 206;
            this.labelSachOptKenn2Dp.Text = ":";
            this.labelSachOptKenn2Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn2Dp
            // 
            this.labelOptKenn2Dp.AutoSize = true;
            this.labelOptKenn2Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn2Dp.Location = new System.Drawing.Point(176, 560);
            this.labelOptKenn2Dp.Name = "labelOptKenn2Dp";
            this.labelOptKenn2Dp.Size = new System.Drawing.Size(8, 16);
            this.labelOptKenn2Dp.TabIndex = 205;
            this.labelOptKenn2Dp.Text = ":";
            this.labelOptKenn2Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn1Dp
            // 
            this.labelSachOptKenn1Dp.AutoSize = true;
            this.labelSachOptKenn1Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn1Dp.Location = new System.Drawing.Point(176, 528);
            this.labelSachOptKenn1Dp.Name = "labelSachOptKenn1Dp";
            this.labelSachOptKenn1Dp.Size = new System.Drawing.Size(8, 16);
            this.labelSachOptKenn1Dp.TabIndex = 204;
            this.labelSachOptKenn1Dp.Text = ":";
            this.labelSachOptKenn1Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn1Dp
            // 
            this.labelOptKenn1Dp.AutoSize = true;
            this.labelOptKenn1Dp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn1Dp.Location = new System.Drawing.Point(176, 496);
            this.labelOptKenn1Dp.Name = "labelOptKenn1Dp";
            this.labelOptKenn1Dp.Size = new System.Drawing.Size(8, 16);
            this.labelOptKenn1Dp.TabIndex = 203;
            this.labelOptKenn1Dp.Text = ":";
            this.labelOptKenn1Dp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDevSeriesNumberDp
            // 
            this.labelDevSeriesNumberDp.AutoSize = true;
            this.labelDevSeriesNumberDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevSeriesNumberDp.Location = new System.Drawing.Point(176, 464);
            this.labelDevSeriesNumberDp.Name = "labelDevSeriesNumberDp";
            this.labelDevSeriesNumberDp.Size = new System.Drawing.Size(8, 16);
            this.labelDevSeriesNumberDp.TabIndex = 202;
            this.labelDevSeriesNumberDp.Text = ":";
            this.labelDevSeriesNumberDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAttributTabVersDp
            // 
            this.labelAttributTabVersDp.AutoSize = true;
            this.labelAttributTabVersDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAttributTabVersDp.Location = new System.Drawing.Point(176, 432);
            this.labelAttributTabVersDp.Name = "labelAttributTabVersDp";
            this.labelAttributTabVersDp.Size = new System.Drawing.Size(8, 16);
            this.labelAttributTabVersDp.TabIndex = 201;
            this.labelAttributTabVersDp.Text = ":";
            this.labelAttributTabVersDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReadFilterIndexDp
            // 
            this.labelReadFilterIndexDp.AutoSize = true;
            this.labelReadFilterIndexDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReadFilterIndexDp.Location = new System.Drawing.Point(176, 400);
            this.labelReadFilterIndexDp.Name = "labelReadFilterIndexDp";
            this.labelReadFilterIndexDp.Size = new System.Drawing.Size(8, 16);
            this.labelReadFilterIndexDp.TabIndex = 200;
            this.labelReadFilterIndexDp.Text = ":";
            this.labelReadFilterIndexDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReadFilterDataTypDp
            // 
            this.labelReadFilterDataTypDp.AutoSize = true;
            this.labelReadFilterDataTypDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReadFilterDataTypDp.Location = new System.Drawing.Point(176, 368);
            this.labelReadFilterDataTypDp.Name = "labelReadFilterDataTypDp";
            this.labelReadFilterDataTypDp.Size = new System.Drawing.Size(8, 16);
            this.labelReadFilterDataTypDp.TabIndex = 199;
            this.labelReadFilterDataTypDp.Text = ":";
            this.labelReadFilterDataTypDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTechnologyFunktionDp
            // 
            this.labelTechnologyFunktionDp.AutoSize = true;
            this.labelTechnologyFunktionDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTechnologyFunktionDp.Location = new System.Drawing.Point(176, 336);
            this.labelTechnologyFunktionDp.Name = "labelTechnologyFunktionDp";
            this.labelTechnologyFunktionDp.Size = new System.Drawing.Size(8, 16);
            this.labelTechnologyFunktionDp.TabIndex = 198;
            this.labelTechnologyFunktionDp.Text = ":";
            this.labelTechnologyFunktionDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTechnologyDeviceDp
            // 
            this.labelTechnologyDeviceDp.AutoSize = true;
            this.labelTechnologyDeviceDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTechnologyDeviceDp.Location = new System.Drawing.Point(176, 304);
            this.labelTechnologyDeviceDp.Name = "labelTechnologyDeviceDp";
            this.labelTechnologyDeviceDp.Size = new System.Drawing.Size(8, 16);
            this.labelTechnologyDeviceDp.TabIndex = 197;
            this.labelTechnologyDeviceDp.Text = ":";
            this.labelTechnologyDeviceDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDeviceNumberDp
            // 
            this.labelDeviceNumberDp.AutoSize = true;
            this.labelDeviceNumberDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceNumberDp.Location = new System.Drawing.Point(176, 272);
            this.labelDeviceNumberDp.Name = "labelDeviceNumberDp";
            this.labelDeviceNumberDp.Size = new System.Drawing.Size(8, 16);
            this.labelDeviceNumberDp.TabIndex = 196;
            this.labelDeviceNumberDp.Text = ":";
            this.labelDeviceNumberDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInternalVersionNumberDp
            // 
            this.labelInternalVersionNumberDp.AutoSize = true;
            this.labelInternalVersionNumberDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInternalVersionNumberDp.Location = new System.Drawing.Point(176, 240);
            this.labelInternalVersionNumberDp.Name = "labelInternalVersionNumberDp";
            this.labelInternalVersionNumberDp.Size = new System.Drawing.Size(8, 16);
            this.labelInternalVersionNumberDp.TabIndex = 195;
            this.labelInternalVersionNumberDp.Text = ":";
            this.labelInternalVersionNumberDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDeviceTypDp
            // 
            this.labelDeviceTypDp.AutoSize = true;
            this.labelDeviceTypDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceTypDp.Location = new System.Drawing.Point(176, 16);
            this.labelDeviceTypDp.Name = "labelDeviceTypDp";
            this.labelDeviceTypDp.Size = new System.Drawing.Size(8, 16);
            this.labelDeviceTypDp.TabIndex = 194;
            this.labelDeviceTypDp.Text = ":";
            this.labelDeviceTypDp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn3
            // 
            this.labelSachOptKenn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn3.Location = new System.Drawing.Point(24, 656);
            this.labelSachOptKenn3.Name = "labelSachOptKenn3";
            this.labelSachOptKenn3.Size = new System.Drawing.Size(144, 16);
            this.labelSachOptKenn3.TabIndex = 193;
            this.labelSachOptKenn3.Text = "Sachnummer Option 3";
            this.labelSachOptKenn3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn3
            // 
            this.labelOptKenn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn3.Location = new System.Drawing.Point(24, 624);
            this.labelOptKenn3.Name = "labelOptKenn3";
            this.labelOptKenn3.Size = new System.Drawing.Size(144, 16);
            this.labelOptKenn3.TabIndex = 192;
            this.labelOptKenn3.Text = "Optionskennung 3";
            this.labelOptKenn3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn2
            // 
            this.labelSachOptKenn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn2.Location = new System.Drawing.Point(24, 592);
            this.labelSachOptKenn2.Name = "labelSachOptKenn2";
            this.labelSachOptKenn2.Size = new System.Drawing.Size(144, 16);
            this.labelSachOptKenn2.TabIndex = 191;
            this.labelSachOptKenn2.Text = "Sachnummer Option 2";
            this.labelSachOptKenn2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn2
            // 
            this.labelOptKenn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn2.Location = new System.Drawing.Point(24, 560);
            this.labelOptKenn2.Name = "labelOptKenn2";
            this.labelOptKenn2.Size = new System.Drawing.Size(144, 16);
            this.labelOptKenn2.TabIndex = 190;
            this.labelOptKenn2.Text = "Optionskennung 2";
            this.labelOptKenn2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSachOptKenn1
            // 
            this.labelSachOptKenn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSachOptKenn1.Location = new System.Drawing.Point(24, 528);
            this.labelSachOptKenn1.Name = "labelSachOptKenn1";
            this.labelSachOptKenn1.Size = new System.Drawing.Size(144, 16);
            this.labelSachOptKenn1.TabIndex = 189;
            this.labelSachOptKenn1.Text = "Sachnummer Option 1";
            this.labelSachOptKenn1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOptKenn1
            // 
            this.labelOptKenn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptKenn1.Location = new System.Drawing.Point(24, 496);
            this.labelOptKenn1.Name = "labelOptKenn1";
            this.labelOptKenn1.Size = new System.Drawing.Size(144, 16);
            this.labelOptKenn1.TabIndex = 188;
            this.labelOptKenn1.Text = "Optionskennung 1";
            this.labelOptKenn1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDevSeriesNumber
            // 
            this.labelDevSeriesNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevSeriesNumber.Location = new System.Drawing.Point(24, 464);
            this.labelDevSeriesNumber.Name = "labelDevSeriesNumber";
            this.labelDevSeriesNumber.Size = new System.Drawing.Size(144, 16);
            this.labelDevSeriesNumber.TabIndex = 187;
            this.labelDevSeriesNumber.Text = "Geräteseriennummer";
            this.labelDevSeriesNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAttributTabVers
            // 
            this.labelAttributTabVers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAttributTabVers.Location = new System.Drawing.Point(24, 432);
            this.labelAttributTabVers.Name = "labelAttributTabVers";
            this.labelAttributTabVers.Size = new System.Drawing.Size(144, 16);
            this.labelAttributTabVers.TabIndex = 186;
            this.labelAttributTabVers.Text = "Version der Attributtabelle";
            this.labelAttributTabVers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReadFilterIndex
            // 
            this.labelReadFilterIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReadFilterIndex.Location = new System.Drawing.Point(24, 400);
            this.labelReadFilterIndex.Name = "labelReadFilterIndex";
            this.labelReadFilterIndex.Size = new System.Drawing.Size(144, 16);
            this.labelReadFilterIndex.TabIndex = 185;
            this.labelReadFilterIndex.Text = "Read-Filter Index";
            this.labelReadFilterIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReadFilterDataTyp
            // 
            this.labelReadFilterDataTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReadFilterDataTyp.Location = new System.Drawing.Point(24, 368);
            this.labelReadFilterDataTyp.Name = "labelReadFilterDataTyp";
            this.labelReadFilterDataTyp.Size = new System.Drawing.Size(144, 16);
            this.labelReadFilterDataTyp.TabIndex = 184;
            this.labelReadFilterDataTyp.Text = "Read-Filter Datentyp";
            this.labelReadFilterDataTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTechnologyFunktion
            // 
            this.labelTechnologyFunktion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTechnologyFunktion.Location = new System.Drawing.Point(24, 336);
            this.labelTechnologyFunktion.Name = "labelTechnologyFunktion";
            this.labelTechnologyFunktion.Size = new System.Drawing.Size(144, 16);
            this.labelTechnologyFunktion.TabIndex = 183;
            this.labelTechnologyFunktion.Text = "Technologiefunktion";
            this.labelTechnologyFunktion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTechnologyDevice
            // 
            this.labelTechnologyDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTechnologyDevice.Location = new System.Drawing.Point(24, 304);
            this.labelTechnologyDevice.Name = "labelTechnologyDevice";
            this.labelTechnologyDevice.Size = new System.Drawing.Size(144, 16);
            this.labelTechnologyDevice.TabIndex = 182;
            this.labelTechnologyDevice.Text = "Technologiegerät";
            this.labelTechnologyDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDeviceNumber
            // 
            this.labelDeviceNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceNumber.Location = new System.Drawing.Point(24, 272);
            this.labelDeviceNumber.Name = "labelDeviceNumber";
            this.labelDeviceNumber.Size = new System.Drawing.Size(144, 16);
            this.labelDeviceNumber.TabIndex = 181;
            this.labelDeviceNumber.Text = "Gerätesachnummer";
            this.labelDeviceNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInternalVersionNumber
            // 
            this.labelInternalVersionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInternalVersionNumber.Location = new System.Drawing.Point(24, 240);
            this.labelInternalVersionNumber.Name = "labelInternalVersionNumber";
            this.labelInternalVersionNumber.Size = new System.Drawing.Size(144, 16);
            this.labelInternalVersionNumber.TabIndex = 180;
            this.labelInternalVersionNumber.Text = "Interne Firmwareversion";
            this.labelInternalVersionNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDeviceTyp
            // 
            this.labelDeviceTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceTyp.Location = new System.Drawing.Point(24, 16);
            this.labelDeviceTyp.Name = "labelDeviceTyp";
            this.labelDeviceTyp.Size = new System.Drawing.Size(144, 16);
            this.labelDeviceTyp.TabIndex = 179;
            this.labelDeviceTyp.Text = "Gerätetyp";
            this.labelDeviceTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelAutoScrollSize
            // 
            this.panelAutoScrollSize.Location = new System.Drawing.Point(24, 744);
            this.panelAutoScrollSize.Name = "panelAutoScrollSize";
            this.panelAutoScrollSize.Size = new System.Drawing.Size(144, 8);
            this.panelAutoScrollSize.TabIndex = 248;
            // 
            // VDIMoviAxisOverview
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.panelAutoScrollSize);
            this.Controls.Add(this.labelGebersystemText);
            this.Controls.Add(this.labelBussystemText);
            this.Controls.Add(this.labelNennstromText);
            this.Controls.Add(this.labelSpannungsbereichText);
            this.Controls.Add(this.labelLeistungText);
            this.Controls.Add(this.labelGeraeteVarianteText);
            this.Controls.Add(this.labelGebersystemDp);
            this.Controls.Add(this.labelBussystemDp);
            this.Controls.Add(this.labelNennstromDp);
            this.Controls.Add(this.labelSpannungsbereichDp);
            this.Controls.Add(this.labelLeistungDp);
            this.Controls.Add(this.labelGeraeteVarianteDp);
            this.Controls.Add(this.labelGebersystem);
            this.Controls.Add(this.labelBussystem);
            this.Controls.Add(this.labelNennstrom);
            this.Controls.Add(this.labelSpannungsbereich);
            this.Controls.Add(this.labelLeistung);
            this.Controls.Add(this.labelGeraeteVariante);
            this.Controls.Add(this.labelAktuellerSubFehlerText);
            this.Controls.Add(this.labelAktuellerSubFehlerDp);
            this.Controls.Add(this.labelAktuellerSubFehler);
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
            this.Name = "VDIMoviAxisOverview";
            this.Size = new System.Drawing.Size(400, 768);
            this.ResumeLayout(false);

        }
        #endregion 
        #region operational functions
        /// <summary>
        /// Fills every value label from the device list and the two error codes. Returns true when
        /// the list was decoded and false when all values were set to "???". The constructor
        /// ignores this result.
        /// </summary>
        private bool ShowMoviAxisOverview(ArrayList data, int errorCode, int subErrorCode)
        {
            // Only a list with at least 26 entries is decoded, because indices up to 25 are read.
            // Every entry from 2 to 25 must be a boxed int, or the unboxing cast throws
            // InvalidCastException. A null list throws on Count.
            if (data.Count > 25)
            {
                // MOVIAXIS Geräteinformationen
                labelDeviceTypText.Text = ParseGeraeteReihe((int)data[19]);
                // The list order differs from the screen order. Entries 19 to 25 fill the top
                // rows, from Gerätetyp at y=16 down to the encoder row at y=208, and entries 1 to
                // 18 fill the rows below them.
                labelGeraeteVarianteText.Text = ParseGeraetevariante((int)data[20]);
                labelLeistungText.Text = ParseLeistung((int)data[21]);
                labelSpannungsbereichText.Text = ParseSpannung((int)data[22]);
                labelNennstromText.Text = ParseNennstrom((int)data[23]);
                labelBussystemText.Text = ParseBussystem((int)data[24]);
                labelGebersystemText.Text = ParseGebersystem((int)data[25]);
                
                // Entry 1 is displayed through ToString, so it may hold any type. Entry 0 is never
                // read.
                labelInternalVersionNumberText.Text = data[1].ToString();
                // Two list entries merge into one row here. Entry 2 is the number and entry 3 is
                // the status appended after a dot.
                labelDeviceNumberText.Text = ParseDeviceNumberAndStatus((int)data[2], (int)data[3]);                
                labelTechnologyDeviceText.Text = ParseTechnolgyDevice((int)data[4]);
                labelTechnologyFunktionText.Text = ParseTechnolgyFunktion((int)data[5]);

                // Entries 6 to 9 map one to one onto the read-filter, table-version and
                // serial-number rows, each through its own helper.
                labelReadFilterDataTypText.Text = ParseFilterData((int)data[6]);
                labelReadFilterIndexText.Text = ParseFilterIndex((int)data[7]);
                labelAttributTabVersText.Text = ParseAttTabVers((int)data[8]);
                labelDevSeriesNumberText.Text = ParseDevSeriesNumber((int)data[9]);

                // The options repeat in groups of three entries: the identifier sits at 10, 13 and
                // 16, and the part number and status pairs sit at 11–12, 14–15 and 17–18.
                labelOptKenn1Text.Text = ParseOptKenn((int)data[10]);
                labelSachOptKenn1Text.Text = ParseOptSachAndStatus((int)data[11], (int)data[12]);
                labelOptKenn2Text.Text = ParseOptKenn((int)data[13]);
                labelSachOptKenn2Text.Text = ParseOptSachAndStatus((int)data[14], (int)data[15]);
                labelOptKenn3Text.Text = ParseOptKenn((int)data[16]);
                labelSachOptKenn3Text.Text = ParseOptSachAndStatus((int)data[17], (int)data[18]);

                // -1 means no current error and is shown as "---". Any other value, including 0,
                // is printed as a number.
                if (errorCode == -1)
                {
                    labelAktuellerFehlerText.Text = "---";
                }
                else
                {
                    labelAktuellerFehlerText.Text = errorCode.ToString();
                }

                // The sub-error code follows the same -1 rule independently of the main code. For
                // example, errorCode 5 with subErrorCode -1 shows "5" and "---".
                if (subErrorCode == -1)
                {
                    labelAktuellerSubFehlerText.Text = "---";
                }
                else
                {
                    labelAktuellerSubFehlerText.Text = subErrorCode.ToString();
                }

                // true tells the caller that every value label now holds decoded text.
                return true;
            }
            else
            {
             
                // Every value label is overwritten here. Otherwise it would keep its designer
                // placeholder text such as "labelDeviceTypText".
                labelDeviceTypText.Text = "???";
                labelGeraeteVarianteText.Text = "???";
                labelLeistungText.Text = "???";
                labelSpannungsbereichText.Text = "???";
                labelNennstromText.Text = "???";
                labelBussystemText.Text = "???";
                labelGebersystemText.Text = "???";

                labelInternalVersionNumberText.Text = "???";
                labelDeviceNumberText.Text = "???";                
                labelTechnologyDeviceText.Text = "???";
                labelTechnologyFunktionText.Text = "???";

                labelReadFilterDataTypText.Text = "???";
                labelReadFilterIndexText.Text = "???";
                labelAttributTabVersText.Text = "???";
                labelDevSeriesNumberText.Text = "???";

                labelOptKenn1Text.Text = "???";
                labelSachOptKenn1Text.Text = "???";
                labelOptKenn2Text.Text = "???";
                labelSachOptKenn2Text.Text = "???";
                labelOptKenn3Text.Text = "???";
                labelSachOptKenn3Text.Text = "???";

                // The error rows also show "???" on this path, even though both codes were passed
                // in. The length check gates all labels together.
                labelAktuellerFehlerText.Text = "???";
                labelAktuellerSubFehlerText.Text = "???";

                return false;
            }
        }

        /// <summary>
        /// Replaces the character at nIndex. ("1234", 'X', 3) gives "123X". An index at or past the
        /// end returns the string unchanged. A negative index makes Substring throw.
        /// </summary>
        private String ReplaceAtIndex(String sString, char cChar, int nIndex)
        {
            String sRet;
            String sSecondPart;
            String sFirstPart;

            // Returning early keeps both Substring calls in range. For example, ("abc", 'X', 3)
            // returns "abc" untouched.
            if (nIndex >= sString.Length)
            {
                return sString;
            }

            // At the last index, the part after the replaced character is empty.
            if (nIndex == sString.Length -1)
            {
                sSecondPart = "";
            }
            else
            {
                sSecondPart = sString.Substring(nIndex + 1);
            }
            
            // The first part holds the characters before nIndex, so at index 0 it is empty. For
            // example, ("1234", 'X', 0) gives "X234".
            sFirstPart = sString.Substring(0, nIndex);

            sRet = sFirstPart + cChar.ToString() + sSecondPart;

            return sRet;
        }

        private String ParseDeviceNumberAndStatus(int nNumber, int nStatus)
        {
            String sRet;

            
            // Bit 28 flags a number whose lower 28 bits are shown in hex with the last digit
            // masked. For example, 0x1012345A with status 10 gives "12345X.10". Convert.ToString
            // prints lowercase hex without leading zeros. A plain number such as 1234567 with
            // status 3 prints in decimal as "1234567.3".
            if ((nNumber & 0x10000000) == 0x10000000)
            {
                String sConverted;
                int nRealValue;

                // The mask clears bits 28 to 31, so the flag bit and any higher bits never reach
                // the printed number. For example, 0x7000001A becomes 0x1A, printed as "1a" and
                // then "1X".
                nRealValue = 0x0FFFFFFF & nNumber;
                // Only the final hex digit is replaced, so any other letters stay lowercase. For
                // example, 0x100ABCDE with status 1 gives "abcdX.1".
                sConverted = Convert.ToString(nRealValue, 16);

                // The index is always valid because Convert.ToString never returns an empty
                // string, so Length - 1 is at least 0. A masked value of 0 prints as "X".
                sRet = ReplaceAtIndex(sConverted, 'X', (sConverted.Length - 1)) + "." + nStatus.ToString();
                
            }
            else
            {
                // Both parts are printed in decimal with the current culture's default integer
                // format and joined by a literal dot.
                sRet = nNumber.ToString() + "." + nStatus.ToString();
            }

            return sRet;
        }

        private String ParseTechnolgyDevice(int nValue)
        {
            String sRet;

            // Only exactly 1 counts as "ja"; every other value, including negatives, shows "nein".
            if (nValue == 1)
            {
                sRet = "ja";
            }
            else
            {
                sRet = "nein";
            }

            return sRet;
        }

        private String ParseTechnolgyFunktion(int nValue)
        {
            String sRet;

            // Codes 0 to 3 each have their own name. Code 0 and the default both produce
            // "Standard".
            switch (nValue)
            {
                case 0x0000:
                    sRet = "Standard";
                break;

                case 0x0001:
                    sRet = "Kurvenscheibe";
                break;

                case 0x0002:
                    sRet = "Interner Synchronlauf";
                break;

                case 0x0003:
                    sRet = "Auto-ASR";
                break;

                // Unknown codes fall back to "Standard", so they cannot be told apart from 0.
                default:
                    sRet = "Standard";
                break;
            }

            return sRet;
        }

        private String ParseFilterData(int nValue)
        {
            String sRet;

            // Negative codes also reach the default branch and show "unbekannt".
            switch (nValue)
            {
                case 0:
                    sRet = "alle Datentypen";
                break;

                case 1:
                    sRet = "Geräteparameter";
                break;

                case 2:
                    sRet = "Parametertabelle";
                break;

                case 3:
                    sRet = "EEPROM Leistungsteil";
                break;

                case 4:
                    sRet = "EEPROM Steuerkopf";
                break;

                case 5:
                    sRet = "Projektdaten";
                break;

                case 6:
                    sRet = "Kurvendaten";
                break;

                case 7:
                    sRet = "Typenschilddaten";
                break;

                case 8:
                    sRet = "Scratch Pad";
                break;

                case 9:
                    sRet = "Kurzmenü des Hanbediengerätes";
                break;

                case 10:
                    sRet = "Bezeichnung (Text) der IPOS-Variablen";
                break;

                case 11:
                    sRet = "Info-Bereich für IPOS";
                break;

                case 12:
                    sRet = "CanOpen-Daten";
                break;

                case 13:
                    sRet = "Scope-Daten";
                break;

                case 14:
                    sRet = "Trace-Daten";
                break;

                case 99:
                    sRet = "Firmware Handbediengerät";
                break;

                case 100:
                    sRet = "Kennzeichnung Umrichter";
                break;

                // Codes 15 to 98 and any value above 100 show "unbekannt".
                default:
                    sRet = "unbekannt";
                break;
            }

            return sRet;
        }

        private String ParseFilterIndex(int nValue)
        {
            String sRet;

            // The cases are exact values and not the starts of ranges. An index between two listed
            // values, such as 10251, matches none of them.
            switch (nValue)
            {
                case 10000:
                    sRet = "Shellmerker";
                break;

                case 10250:
                    sRet = "QSDaten";
                break;

                case 10300:
                    sRet = "Stromtabellen";
                break;

                case 10600:
                    sRet = "Flusstabellen";
                break;

                case 11000:
                    sRet = "IPOS-Daten";
                break;

                case 16000:
                    sRet = "IPOS-Programm";
                break;

                case 20000:
                    sRet = "Kurvendaten (Kurve 0)";
                break;

                // Any index not listed, including 0, is shown as "alle Datentypen".
                default:
                    sRet = "alle Datentypen";
                break;
            }



            return sRet;
        }

        private String ParseAttTabVers(int nValue)
        {
            String sRet;

            // 0 means the value is absent and is shown as "---".
            if (nValue == 0)
            {
                sRet = "---";
            }
            else
            {
                sRet = nValue.ToString();
            }
            
            return sRet;
        }

        private String ParseDevSeriesNumber(int nValue)
        {
            String sRet;
            
            // This follows the same rule as ParseAttTabVers. 0 shows "---", and any other value
            // prints in decimal, including a sign for negatives.
            if (nValue == 0)
            {
                sRet = "---";
            }
            else
            {
                sRet = nValue.ToString();
            }

            return sRet;
        }

        private String ParseOptKenn(int nValue)
        {
            String sRet;

            // This helper decodes all three option identifiers (entries 10, 13 and 16) with the
            // same zero-means-absent rule.
            if (nValue == 0)
            {
                sRet = "---";
            }
            else
            {
                sRet = nValue.ToString();
            }

            return sRet;
        }

        private String ParseOptSachAndStatus(int nSachnummer, int nStatus)
        {
            String sRet;

            // A part number of 0 means no option is fitted. The status is then hidden as well, and
            // only "---" is shown.
            if (nSachnummer == 0)
            {
                sRet = "---";
            }
            else
            {
                // The part number stays in decimal with no hex masking, unlike the device number.
                // For example, 12345 with status 2 gives "12345.2".
                sRet = nSachnummer.ToString() + "." + nStatus.ToString();
            }

            return sRet;
        }

        private String ParseGeraeteReihe(int geraeteReihe)
        {
            String sGeraetereihe;

            // Only series code 20 has a name. For example, 21 is shown as "21".
            switch (geraeteReihe)
            {
                case 20:
                    sGeraetereihe = "MoviAxis";
                break;

                // Unknown series codes are shown as their raw number instead of a name.
                default:
                    sGeraetereihe = geraeteReihe.ToString();
                break;
            }
            
            return sGeraetereihe;
        }

        private String ParseGeraetevariante(int geraeteVariante)
        {
            String sGeraetevariante;

            // Only variant code 1 maps to a letter. For example, 2 shows "2" rather than "B".
            switch (geraeteVariante)
            {
                case 1:
                    sGeraetevariante = "A";
                break;

                default:
                    sGeraetevariante = geraeteVariante.ToString();
                break;

            }

            return sGeraetevariante;
        }

        /// <summary>
        /// For example, 1500 gives "1500 W", and 0 gives "0 W".
        /// </summary>
        private String ParseLeistung(int leistung)
        {
            // No scaling is applied; the raw value is printed with a " W" suffix.
            return leistung.ToString() + " W";
        }

        private String ParseSpannung(int spannung)
        {
            String sSpannung;

            // Integer division truncates toward zero, so the input in thousandths of a volt loses
            // its fraction. 400000 gives "400 V" and 399999 gives "399 V".
            spannung = spannung / 1000;

            // A negative input also truncates toward zero. For example, -1500 becomes -1 and shows
            // "-1 V".
            sSpannung = spannung.ToString() + " V";

            return sSpannung;
        }

        private String ParseNennstrom(int nennstrom)
        {
            String sNennstrom;
            int n1;
            int n2;

            // The value is in thousandths of an ampere and is split into whole and fractional
            // parts. 2500 gives "2,500 A", 2050 gives "2,050 A", and 2000 gives "2 A". The comma
            // is hard-coded and does not depend on the current culture.
            n1 = nennstrom / 1000;
            n2 = nennstrom % 1000;

            if (n2 != 0)
            {
                // For values below 1000 the whole part is 0. For example, 750 gives n1 = 0 and n2
                // = 750, so "0,750 A".
                sNennstrom = n1.ToString() + "," + n2.ToString("000") + " A";
            }
            else
            {
                sNennstrom = n1.ToString() + " A";
            }

            return sNennstrom;
        }

        private String ParseBussystem(int bussystem)
        {
            // The initial empty string is always replaced, because both switch arms assign a
            // value.
            String sBussystem = "";

            switch (bussystem)
            {                
                // Only code 1 has a name. Every other bus code, including 0, goes to the default.
                case 1:
                    sBussystem = "Kein Feldbus";
                break;
                
               // Unknown bus codes are shown as their raw number.
               default:
                  sBussystem = bussystem.ToString();
               break;
            }

            return sBussystem;
        }

        private String ParseGebersystem(int geberSystem)
        {
            String sGebersystem;

            // Five codes have names: 1, 2, 9, 12 and 13. For example, code 3 is shown as "3".
            switch (geberSystem)
            {
                case 1:
                    sGebersystem = "Inkrementalgeber";
                break;

                case 2:
                    sGebersystem = "Resolver";
                break;

                case 9:
                    sGebersystem = "kein Geber";
                break;

                case 12:
                    sGebersystem = "Hiperface";
                break;

                case 13:
                    sGebersystem = "Hiperface / Resolver";
                break;

                // Unknown encoder codes are shown as their raw number.
                default:
                    sGebersystem = geberSystem.ToString();
                break;
            }

            return sGebersystem;
        }
        #endregion
	}
}
//END_OF_FILE
