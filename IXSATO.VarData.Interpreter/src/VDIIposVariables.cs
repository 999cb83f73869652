/*
 * Decodes one IPOS variable block from raw bytes into a two-column list of variable numbers and
 * names. The constructor runs the decoder once, and its result code decides what is shown. The
 * list may stay as filled, or a message box may be followed by a raw-data view, or a centred label
 * may report an empty area. The block must hold a 4-byte header and exactly 20 fixed-size records,
 * with every 16-bit value stored low byte first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


using IXSATO;
using IXSATO.VarData;

namespace IXSATO.VarData.Interpreter
{
/// <summary>
/// Summary description for VDIIposVariables.
/// </summary>
public class VDIIposVariables : UserControl
    {
        //--- private Konstanten ---
        private const int RetErrorFree		= 0;		// fehlerfrei abgearbeitet
        private const int RetError			= 1;		// Variablendaten-Block nicht OK
        private const int RetEmty			= 2;		// kein Varaiblendaten enthalten
    
        //--- private Variablen ---
        private VDRawData	rawData	= null;						// enthält die Rohdaten
        private Language	language	= Language.English;	// Sprache der Oberfläche

        //--- private GUI-Variablen ---
        private ListView listViewIPOSVariables;

        //--- nicht benötigt (Interface) ---
        private System.ComponentModel.Container components = null;


    //--- Konstruktoren/Destruktoren ---
    public VDIIposVariables(VDRawData vdRawData, Language lang)
    {
        InitializeComponent();
        rawData		= vdRawData;				// Rohdaten abspeichern
        language	= lang;						// Sprache übernehmen
        // RetErrorFree matches no case and leaves the filled list in place.
        int ret = ShowIposVariables();			// IOPS-Variablen anzeigen
        switch(ret)
        {
            case RetError:						// Daten NICHT OK
                ShowRawData();					// --> Rohdaten anzeigen
                break;
            case RetEmty:
                ShowInfoText();					// Meldung: "Daten enthalten keine Informationen"
                break;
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


    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.listViewIPOSVariables = new System.Windows.Forms.ListView();
        this.SuspendLayout();
        // 
        // listViewIPOSVariables
        // 
        this.listViewIPOSVariables.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.listViewIPOSVariables.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listViewIPOSVariables.FullRowSelect = true;
        this.listViewIPOSVariables.GridLines = true;
        this.listViewIPOSVariables.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.listViewIPOSVariables.HoverSelection = true;
        this.listViewIPOSVariables.Location = new System.Drawing.Point(0, 0);
        this.listViewIPOSVariables.Name = "listViewIPOSVariables";
        this.listViewIPOSVariables.Size = new System.Drawing.Size(400, 392);
        this.listViewIPOSVariables.TabIndex = 4;
        this.listViewIPOSVariables.TabStop = false;
        this.listViewIPOSVariables.View = System.Windows.Forms.View.Details;
        // 
        // VDIIposVariables
        // 
        this.Controls.Add(this.listViewIPOSVariables);
        this.Name = "VDIIposVariables";
        this.Size = new System.Drawing.Size(400, 392);
        this.ResumeLayout(false);

    }
#endregion

        private void ShowRawData()
        {
            // Anzeige der Rohdaten
            MessageBox.Show(this, "Unbekannte Struktur.\nRohdaten werden angezeigt!", 
                "Achtung", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            // Removing every child drops the list view; setting Parent to this then adds the
            // raw-data viewer as the only child, filling the control inside 4 pixels of padding.
            this.Controls.Clear();
            this.BackColor = System.Drawing.SystemColors.Control; 
            this.DockPadding.All = 4;
            VDIRawData rawData1 = new VDIRawData(this.rawData, true, this.language); 
            rawData1.Parent = this;
            rawData1.Dock = DockStyle.Fill;
		}

        private void ShowInfoText()
        {
            // Anzeige der "Kein Daten enthalten"-Nachricht
            this.Controls.Clear();
            this.BackColor = System.Drawing.SystemColors.Control; 
            Label label1 = new Label();	
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Text = "Der IPOS-Variablen-Bereich (Texte) enthält keine Informationen (Länge=0)!";
            this.Controls.Add(label1);
            label1.Dock = DockStyle.Fill;
        }

        private int ShowIposVariables()
        {
            //----------------------------------------------------------------
            // Anzeige IPOS-Variablen
            //
            // RückgabeWerte:   RetErrorFree    = 0     // Anzeige erfolgreich
            //                  RetError        = 1     // Fehler beim IPOS-Variablen-Block
            //                  RetEmty         = 2     // Variablen-Block enthält keine Daten
            //
            // IPOS-Variablenblock:
            // Header:          <Block-Nr (2 Bytes)><Anzahl Variablen (2 Bytes)>
            // Datenaufbau:     <Var-Nr (2 Bytes)><Variablenname (31 Zeichen)>
            //----------------------------------------------------------------
            string listViewItem;
            string cPosVarString;
            string[] cStrTabListView;
            int[]  nTabListViewWidth;
            int nPosVarNR, n, numVarBlock, ret, nInfoHH, nInfoHL, nInfoLH, nInfoLL,
                i, cPosVarStringLen;
            ArrayList arrInts;

            string[] cStrTabListViewHdr = {
				"Variablennummer",      
				"Variablenname"
            };				
            
            int[] nTabListViewWidthHdr = {
				150, 240
			};									// Listenelement-Breite

            cStrTabListView = cStrTabListViewHdr;
            nTabListViewWidth = nTabListViewWidthHdr;

            // Rohdaten liegen als PrimArray vor --> auf ArrayList umwandeln
			arrInts = new ArrayList(rawData.Data);	

            // IPOS-Variablenblock anzeigen //
            listViewIPOSVariables.Clear();
            listViewIPOSVariables.GridLines = true;
            listViewIPOSVariables.Visible = true;
            // Headers are added before any check, so the list has columns even on the paths that
            // later replace it.
            listViewIPOSVariables.Columns.Add(cStrTabListView[0].ToString(), nTabListViewWidth[0], HorizontalAlignment.Right);
            listViewIPOSVariables.Columns.Add(cStrTabListView[1].ToString(), nTabListViewWidth[1], HorizontalAlignment.Left);

            // Without a whole header the area holds no information.
            if(arrInts.Count < 4)
                return RetEmty;

            // Block-Nummer (2 Bytes) //
            nInfoHH = (int)arrInts[1];
            nInfoHL = (int)arrInts[0];
            // The header bytes come low byte first: bytes 0x98, 0x02 give (0x02 << 8) + 0x98 =
            // 664.
            numVarBlock = (nInfoHH << 8) + nInfoHL;

            // Anzahl der Variablen (2 Bytes) //
            nInfoHH = (int)arrInts[3];
            nInfoHL = (int)arrInts[2];
            // IPOS-Variablena Anzahl 
            
            nInfoLH = nInfoHH << 8;
            n = nInfoLH + nInfoHL;

            // Only block 664 with exactly 20 variables is decoded. Any other block with a non-zero
            // count is an error and shows raw data. A zero count counts as empty whatever the
            // block number.
            if(numVarBlock != 664 || n != 20) 
            {
                if(n != 0) {
                    return RetError;
                }
                return RetEmty;
            }

            // Datenanzeige //
            cPosVarStringLen = 31;
            // ret is the read position, starting after the 4 header bytes. Each record advances it
            // by 2 + 31 = 33, so the 20 records span bytes 4 to 663 and need 664 bytes in total.
            ret = 4;
            for(n=0; n<20; n++)
            {
                // entsprechende Variablenummer (2-Bytes) //
                nInfoLH = (int)arrInts[ret+1] << 8;
                nInfoLL = (int)arrInts[ret+0];
                // The variable number is also low byte first: bytes 0x0A, 0x00 give 10.
                nPosVarNR = nInfoLH + nInfoLL; 

                // Anfang der entsprechenden IPOS-Variable //
                cPosVarString = "";
                ret = ret+2;
                for(i=0; i < cPosVarStringLen; i++)
                {
                    try {
                         // Each byte becomes one character, trailing zero bytes included. If the
                         // conversion or the read throws, for example because the buffer ends
                         // inside a name, a dash fills that place and reading goes on.
                         cPosVarString += System.Convert.ToChar((int)arrInts[ret++]).ToString();
                    }
                    catch {
                        cPosVarString += "-";
                    }
                }
                // in TabListView eintragen //
                listViewItem = nPosVarNR.ToString();
                listViewIPOSVariables.Items.Add(listViewItem);
                // Items[n] is the row just added, since the list was cleared and rows are added in
                // order from 0.
                listViewIPOSVariables.Items[n].SubItems.Add(cPosVarString);
            }
			return RetErrorFree;
        }
    }
}
