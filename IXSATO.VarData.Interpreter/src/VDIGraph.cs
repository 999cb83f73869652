/*
 * Shows a series of integer values as a line plot on a panel, as a three-column list (index, hex,
 * decimal), or both, with a splitter between them. The constructor copies the points and fills the
 * list at once. The Load handler hides whatever part the chosen appearance does not need. The
 * Paint handler redraws the plot from the same copied points on every repaint, scaled to the
 * panel's current size. SetGraphPanelHeight lets a caller resize the plot area, but only in the
 * combined view.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using IXSATO.VarData;

namespace IXSATO.VarData.Interpreter
{
public class VDIGraph : System.Windows.Forms.UserControl
{
	//--- public ENUM ---
	public enum Appearance {	GraphAndListView	= 1,
								Graph				= 2,
								ListView			= 3
							}
	//--- public Variablen ---
	public int			indexOffset						;
	
	//--- private Variablen ---
	private string[,]	TabLangArray					= {	{"#", "Wert (hex)","Wert (dez)"},       
														{"#", "Value (hex)", "Value (dec)"},			
														{"#", "Valeur (hex)","Valeur (déc)"}};
	private ArrayList	plotPoints						;	// enthält die Plot-Punkte
	/// <summary>
	/// Minimum height that SetGraphPanelHeight keeps both for the plot panel and for the space left
	/// below it.
	/// </summary>
	private int			distance						= 50;
	private Appearance	appearance						;
	private Language	language						;

	//--- private GUI-Variablen ---
	private System.Windows.Forms.Panel GraphPanel;
	private System.Windows.Forms.Splitter splitter1;
	private System.Windows.Forms.ListView DataListView;

	//--- nicht benötigte Variablen ---
	private System.ComponentModel.Container components = null;

	public VDIGraph(Language lang, ArrayList pPoints, Appearance appear, int indOffset)
	{
		InitializeComponent();
		// The points are copied, so later changes to the caller's list reach neither the list view
		// nor the plot; Paint reads only this copy.
		this.plotPoints		= new ArrayList(pPoints);	// Plotpunkte abspeichern
		this.appearance		= appear;					// gewünschte Anzeigeart
		this.language		= lang;						// Sprache der Benutzeroberfläche
		this.indexOffset	= indOffset;				// Offset für Index in der TabList
		// The list is filled here, before Load runs; only visibility and docking depend on the
		// appearance.
		ShowGraph();									// Grafk anzeigen
	}

	/// <summary> 
	/// Clean up any resources being used.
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
	
	
	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.GraphPanel = new System.Windows.Forms.Panel();
		this.splitter1 = new System.Windows.Forms.Splitter();
		this.DataListView = new System.Windows.Forms.ListView();
		this.SuspendLayout();
		// 
		// GraphPanel
		// 
		this.GraphPanel.BackColor = System.Drawing.SystemColors.Info;
		this.GraphPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.GraphPanel.Location = new System.Drawing.Point(0, 0);
		this.GraphPanel.Name = "GraphPanel";
		this.GraphPanel.Size = new System.Drawing.Size(568, 120);
		this.GraphPanel.TabIndex = 3;
		this.GraphPanel.Resize += new System.EventHandler(this.GraphPanel_Resize);
		this.GraphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphPanel_Paint);
		// 
		// splitter1
		// 
		this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
		this.splitter1.Location = new System.Drawing.Point(0, 120);
		this.splitter1.MinExtra = 50;
		this.splitter1.MinSize = 50;
		this.splitter1.Name = "splitter1";
		this.splitter1.Size = new System.Drawing.Size(568, 3);
		this.splitter1.TabIndex = 4;
		this.splitter1.TabStop = false;
		// 
		// DataListView
		// 
		this.DataListView.BackColor = System.Drawing.SystemColors.Window;
		this.DataListView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.DataListView.FullRowSelect = true;
		this.DataListView.GridLines = true;
		this.DataListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.DataListView.HoverSelection = true;
		this.DataListView.Location = new System.Drawing.Point(0, 123);
		this.DataListView.Name = "DataListView";
		this.DataListView.Size = new System.Drawing.Size(568, 229);
		this.DataListView.TabIndex = 5;
		this.DataListView.TabStop = false;
		this.DataListView.View = System.Windows.Forms.View.Details;
		// 
		// VDIGraph
		// 
		this.Controls.Add(this.DataListView);
		this.Controls.Add(this.splitter1);
		this.Controls.Add(this.GraphPanel);
		this.Name = "VDIGraph";
		this.Size = new System.Drawing.Size(568, 352);
		this.Load += new System.EventHandler(this.VDIGraph_Load);
		this.ResumeLayout(false);

	}
	#endregion


	private void ShowGraph()
	{
		//----- Plotpunkt-Array plotPoints[n] -----
		//			x-achse (Index)
		//			y-achse (Value-hex / Value-dez)
		//----- plotPoints	-----

		int nx, ny;
		int[]	nCellWidthTabItems = {40, 90, 90};
		DataListView.Clear();
		for(int m=0; m<3; m++)
		{	// Spaltenüberschriftenunterscheidung nach Sprache
			// The language's integer value picks the row of TabLangArray, so it must be 0, 1 or 2;
			// each row supplies the three column headers.
			DataListView.Columns.Add(TabLangArray[(int)language,m].ToString(), nCellWidthTabItems[m], HorizontalAlignment.Left);
		}
		if(plotPoints != null)
		{
			for(int k=0; k<plotPoints.Count; k++) 
			{
				// The row label is position plus indexOffset, so with an offset of 10000 the rows
				// read 10000, 10001, and so on.
				nx = k + this.indexOffset;
				ny = (int)plotPoints[k];
				DataListView.Items.Add(nx.ToString());
				// The hex column shows the full 32-bit pattern in eight digits, so -1 becomes
				// 0xFFFFFFFF and 255 becomes 0x000000FF, while the decimal column keeps the sign.
				DataListView.Items[k].SubItems.Add("0x"+ny.ToString("X8"));
				DataListView.Items[k].SubItems.Add(ny.ToString("d"));
			}
		}
	}

	private void VDIGraph_Load(object sender, System.EventArgs e)
	{
		// GraphAndListView matches no case and keeps the designer layout: panel on top, then the
		// splitter, then the list filling the rest.
		switch(appearance) 
		{
			case Appearance.Graph:
				DataListView.Visible = false;
				splitter1.Visible = false;
				GraphPanel.Dock = DockStyle.Fill;
				break;
			case Appearance.ListView:
				GraphPanel.Visible = false;
				splitter1.Visible = false;
				DataListView.Dock = DockStyle.Fill;
				break;
		}
	}
	
	private void GraphPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		//----- Plotpunkt-Array (1D-Array) plotPoints[n] -----
		//			y-achse
		//----- (1D-Array) plotPoints	-----

		int PlotPanelWidth	= GraphPanel.Width;
		int PlotPanelHeight	= GraphPanel.Height;
		int NullPosX		= 15;
		int NullPosY;
        
		//----- Berechnung der x- und y-Plotbereiche -----
		
		// y-Nullinie in der Mitte wenn negative Werte vorhanden sind.	  
		// ansonsten unten setzen andernfalls	
		if(GetMinusData(plotPoints))	NullPosY = PlotPanelHeight / 2;
        else							NullPosY = PlotPanelHeight - 20;
        
		// x- und y-Plot-Breite/Höhe //
		int xEndePos		= 20;
		int yEndePos		= 15;
		// The x range is the panel width minus 40. With a 120-pixel-high panel and no negative
		// values, the zero line sits at y=100 and the y range is 85 pixels up to y=15. With
		// negative values the zero line sits at 60 and the range is 45 pixels each way.
		int XPlotRangeWidth	= PlotPanelWidth - xEndePos - NullPosX - 5;
		int YPlotRangeWidth	= NullPosY - yEndePos;
		
		float x, y;
		int	 MaxValue, Max1024;

		Graphics g = e.Graphics;
		Pen mPen = new Pen(Color.Black);
		try
		{

			// x-Achse zeichnen
			g.DrawLine(mPen, new Point(10, NullPosY), new Point(PlotPanelWidth-xEndePos, NullPosY));
					
			// y-Achse zeichnen
			g.DrawLine(mPen, new Point(NullPosX, yEndePos), new Point(NullPosX, PlotPanelHeight-15));				
        	
			// x-Achsen-Pfeil
			Point p0	= new Point(PlotPanelWidth-xEndePos,		NullPosY+3);
			Point p1	= new Point(PlotPanelWidth-xEndePos,		NullPosY-3);
			Point p2	= new Point(PlotPanelWidth-xEndePos+7,	NullPosY);
			Point []xAxisPoint	= {p0, p1, p2};
			g.DrawPolygon(mPen, xAxisPoint);
		
			// y-Achsen-Pfeil
			Point p3	= new Point(NullPosX-3,	yEndePos);
			Point p4	= new Point(NullPosX+3,	yEndePos);
			Point p5	= new Point(NullPosX,	yEndePos-7);
			Point []yAxisPoint = {p3, p4, p5};
			g.DrawPolygon(mPen, yAxisPoint);
			

			MaxValue = GetMaxValue(plotPoints);	// Maximalwert holen
			// Exactly 513 points are plotted. With fewer, only the axes are drawn; values past the
			// 513th stay out of the plot but still appear in the list.
			Max1024	 = 513;					// Anzahl der Plotpunkte
        	
			// Plot zeichnen wenn Punkte vorhanden sind 
			if(plotPoints != null && plotPoints.Count >= Max1024)
			{	
				mPen.Color = Color.Navy;
				mPen.Width = 3;
				PointF []dataPlotPoints = new PointF[Max1024] ;
				for(int i=0; i<Max1024; i++)
				{
					//----- x-Wert berechnen --> x-Achse -----
					x = NullPosX + (XPlotRangeWidth * (float)i/Max1024);

					//----- y-Wert Berechnen --> y-Achse -----
					if(MaxValue == 0) {
						// All-zero data would divide by zero, so the line stays on the axis.
						y = NullPosY;
					}
					else {
						// The value is scaled against the largest absolute value, so that value
						// reaches yEndePos or its mirror below the zero line. The float
						// multiplication comes first, so the product cannot overflow an int.
						// Example: range 85, value 50, max 100 gives y = 100 - 42.5 = 57.5.
						y = NullPosY - (float)YPlotRangeWidth * (int)plotPoints[i] / MaxValue;
					}					
					//----- Punkt dem Plotpunktebereich hinzufügen -----
					dataPlotPoints[i] = new PointF(x, y);
				}
				//----- alle Punkte gefüllt -> Plot zeichnen -----
				g.DrawLines(mPen, dataPlotPoints);
			}
        
		}
		finally
		{
			if (mPen != null) mPen.Dispose();
		}
	}


		/// <summary>
		/// Returns the largest absolute value, or 0 for an empty list; Paint uses it as the scaling
		/// denominator.
		/// </summary>
		private int GetMaxValue(ArrayList testArray)
		{
            int nMax	= 0;
            foreach(int nAktuell in testArray)
            {
                   if(Math.Abs(nAktuell) > nMax) nMax = Math.Abs(nAktuell);
            }			
			return nMax;
		}

		/// <summary>
		/// Stops at the first negative value found; Paint then moves the zero line to mid-height.
		/// </summary>
		private bool GetMinusData(ArrayList testArray)
		{
			for(int i=0; i<testArray.Count; i++)
			{
				if((int)testArray[i] < 0)
				{
					return true;
				}
			}
			return false;
		}

	private void GraphPanel_Resize(object sender, System.EventArgs e)
	{
		// Repaints on every resize, because all plot coordinates come from the panel size.
		GraphPanel.Refresh();
	}

	/// <summary>
	/// In the combined view only, sets the plot height clamped between distance (50) and the
	/// control height minus distance. Returns true only when the requested height was applied
	/// unchanged. Example: with a control height of 352, a request of 400 sets 302 and a request of
	/// 30 sets 50, both returning false. Other views change nothing and return false.
	/// </summary>
	public bool SetGraphPanelHeight(int nHeight)
	{
		// untere x-Achsenverschiebung //
		if(this.appearance == Appearance.GraphAndListView)
		{
			int indexTextBoxOffset = this.Height - distance;
				if( nHeight >= distance )
				{
					if( nHeight <= indexTextBoxOffset )
					{
						this.GraphPanel.Height = nHeight;
						return true;
					}
					else
					{
						this.GraphPanel.Height = indexTextBoxOffset;
						return false;
					}
				}
				else
				{
					this.GraphPanel.Height = distance;
					return false;
				}
		}
		else
		{
			return false;
		}
	}
}

}
