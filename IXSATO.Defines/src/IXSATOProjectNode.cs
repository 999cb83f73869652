/*
 * A tree node for a project, shown with an earth icon and a 5-pixel state mark on its left. setGUI
 * chooses the mark from NodeState, testing NotInProject before ForeignRouting. It then looks up a
 * cached image-list index for that pair of project type and symbol. The first time a pair is
 * needed, it draws a 21x16 bitmap, adds it to the shared IXSATOTreeView image list and caches the
 * new index for later nodes. Finally it applies the common colors and refreshes the label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace IXSATO.Defines
{
	public class IXSATOProjectNode : IXSATOTreeNode
	{	
		public IXSATOProjectNode() : base()
		{
			this.nodeType = IXSATONodeType.ProjectNode;
			// projectType must be set before setGUI, which indexes the image tables with it.
			this.projectType = IXSATOProjectType.Project;
			this.setGUI();
		}

		protected override void setGUI()
		{
			IXSATOStateSymbol  symbol	= IXSATOStateSymbol.None;

			if ((this.NodeState & IXSATONodeState.NotInProject) == IXSATONodeState.NotInProject)
			{ 
				symbol = IXSATOStateSymbol.NoProject;
			}
			else if ((this.NodeState & IXSATONodeState.ForeignRouting) == IXSATONodeState.ForeignRouting)
			{
				symbol = IXSATOStateSymbol.Link;
			}
			
			// A value of -1 means this combination has not been drawn yet; a value of 0 or more is
			// an index into the shared image list.
			int indexOfImage = projectImagePointer[(int) this.projectType][(int) symbol];

			if (indexOfImage >= 0)
			{ 
				this.ImageIndex = indexOfImage;	
				this.SelectedImageIndex = indexOfImage;
			}
			else
			{ // have to build a new Image with symbol
				Bitmap img = new Bitmap(21,16);
                Graphics gS = System.Drawing.Graphics.FromImage(img);
                gS.DrawImage( stateImages[(int) symbol],0,0,5,16);
                gS.DrawImage( projectImages[(int) this.projectType],5,0,16,16);
				gS.Dispose();
				IXSATOTreeView.IXSATOImageList.Images.Add(img);
				this.ImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count -1;
				this.SelectedImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count -1;
				projectImagePointer[(int) this.projectType][(int) symbol] = IXSATOTreeView.IXSATOImageList.Images.Count -1;
			}

			this.setCommonGUI();
			this.SetText();
			
		}

        /// <summary>
        /// Returns the current Text, so SetText leaves whatever label was assigned unchanged.
        /// </summary>
        public override String GetName()
        {		
			return this.Text;
        }
        
       
		static System.Drawing.Bitmap[] projectImages = 
		{
			new System.Drawing.Icon(typeof(IXSATOProjectNode),"EARTH.ICO").ToBitmap()
		};

		/// <summary>
		/// Sized from projectImages and the base class's stateImages, so it must stay below
		/// projectImages; static field initializers run in textual order.
		/// </summary>
		static int[][]  projectImagePointer = initProjectImagePointer();
		static int[][]  initProjectImagePointer()
		{
			int[][] tempImagePointer = new int[projectImages.Length][];		
			for (int i = 0; i<tempImagePointer.Length;i++)
			{
				tempImagePointer[i] = new int[stateImages.Length];
				for (int j = 0; j < tempImagePointer[i].Length; j++)
					tempImagePointer[i][j] = -1;
			}
			return tempImagePointer;
		}

		private  IXSATOProjectType	  projectType;
		
	}
}
