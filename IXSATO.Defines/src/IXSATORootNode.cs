/*
 * A tree node for the network root, always labelled MyNetwork, shown with a machine icon and a
 * 5-pixel state mark on its left. setGUI picks the mark from NodeState, testing NotInProject
 * before ForeignRouting. It reuses a cached image-list index for each pair of root type and
 * symbol. When a pair is missing, it draws the combined 21x16 bitmap once, adds it to the shared
 * IXSATOTreeView image list and remembers its index. It then applies the common colors and the
 * fixed name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IXSATO.Defines
{
	public class IXSATORootNode : IXSATOTreeNode
	{
		public IXSATORootNode() : base() 
		{			
			this.nodeType = IXSATONodeType.RootNode;
			// rootType must be assigned before setGUI, because it selects the row in
			// rootImagePointer and the icon in rootImages.
			this.rootType = IXSATORootType.Root;
			this.Text = "MyNetwork";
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
			
			// Entries start at -1, meaning the combined image for this root type and symbol has
			// not been built yet.
			int indexOfImage = rootImagePointer[(int) this.rootType][(int) symbol];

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
                gS.DrawImage( rootImages[(int) this.rootType],5,0,16,16);
				gS.Dispose();
				IXSATOTreeView.IXSATOImageList.Images.Add(img);
				this.ImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count -1;
				this.SelectedImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count -1;
				rootImagePointer[(int) this.rootType][(int) symbol] = IXSATOTreeView.IXSATOImageList.Images.Count -1;
			}

			this.setCommonGUI();
			this.SetText();
			
		}
			
		
		static System.Drawing.Bitmap[] rootImages =
		{
			new System.Drawing.Icon(typeof(IXSATORootNode),"machine.ico").ToBitmap()
		};

		
	
		private  IXSATORootType  rootType;

        /// <summary>
        /// The name is constant, so SetText always resets the label to MyNetwork whenever setGUI
        /// runs.
        /// </summary>
        public override String GetName()
        {
            return "MyNetwork";
        }
       
		/// <summary>
		/// Declared after rootImages because its initializer reads rootImages.Length, and static
		/// fields are initialized in textual order.
		/// </summary>
		static int[][]  rootImagePointer = initRootImagePointer();
		static int[][]  initRootImagePointer()
		{
			int[][] tempImagePointer = new int[rootImages.Length][];		
			for (int i = 0; i<tempImagePointer.Length;i++)
			{
				tempImagePointer[i] = new int[IXSATOTreeNode.stateImages.Length];
				for (int j = 0; j < tempImagePointer[i].Length; j++)
					tempImagePointer[i][j] = -1;
			}
			return tempImagePointer;
		}	

	}
}
