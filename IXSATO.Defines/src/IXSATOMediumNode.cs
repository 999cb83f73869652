using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IXSATO.Defines
{
	/// <summary>
	/// Summary description for IXSATOMediumNode.
	/// Pepräsentiert ein Medium, Typ wird angezeigt
	/// </summary>
	public class IXSATOMediumNode : IXSATOTreeNode
	{
		/// <summary>
		/// Indexed by the (int) value of IXSATOMediumType, so Unknown (20) has to stay at position
		/// 20; the null gaps only keep that position.
		/// </summary>
		private static Bitmap[]  mediumImages = {
												   new Icon(typeof(IXSATOMediumNode), "EETB_CANopen.ico").ToBitmap(), //CANOpen
												   new Icon(typeof(IXSATOMediumNode), "EETB_DNet.ico").ToBitmap(), //DeviceNet
												   new Icon(typeof(IXSATOMediumNode), "EETB_SMLP.ico").ToBitmap(), //Ethernet
												   new Icon(typeof(IXSATOMediumNode), "EETB_Interbus.ico").ToBitmap(), //Interbus
												   new Bitmap(typeof(IXSATOMediumNode), "Icon_KLink.bmp"), //KLink
												   new Icon(typeof(IXSATOMediumNode), "EETB_DPV1.ico").ToBitmap(), //Profibus
												   new Icon(typeof(IXSATOMediumNode), "EETB_MPI.ico").ToBitmap(), //S7MPI
 												   new Icon(typeof(IXSATOMediumNode), "EETB_SBUS.ico").ToBitmap(), //SBUS
 												   new Icon(typeof(IXSATOMediumNode), "EETB_Serial.ico").ToBitmap(), //RS232
 												   new Icon(typeof(IXSATOMediumNode), "EETB_ECAT.ico").ToBitmap(), //Ethercat
												   null, //Mediumtype none
												   null, //Mediumtype none
												   null, //Mediumtype none
												   null, //Mediumtype none
												   null, //Mediumtype none  
												   null, //Mediumtype none
												   null, //Mediumtype none
												   null,
												   null,
												   null,
												   new Icon(typeof(IXSATOMediumNode), "Unknown.ico").ToBitmap() // NONE  20
											   };
		/// <summary>
		/// Same layout as the device cache: rows per medium type, columns per state mark, -1 for
		/// not yet built.
		/// </summary>
		private static int[][] initMediumImagePointer()
		{
			int[][] mediumImagePointer = new int[mediumImages.Length][];

			for(int i=0; i<mediumImagePointer.Length; i++)
			{
				mediumImagePointer[i] = new int[stateImages.Length];
				for(int k=0; k<mediumImagePointer[i].Length; k++)
				{
					mediumImagePointer[i][k] = -1;
				}
			}
			return mediumImagePointer;
		}
		// es werden -1 für nicht initialisierte elemente verwendet
		private static int[][] mediumImagePointer = initMediumImagePointer();

		private IXSATOMediumType            mediumType;
		public  SeciChannel Channel;
		public IXSATOMediumType MediumType
		{
			get
			{
				return this.mediumType;
			}
		}
		/// <summary>
		/// Text is first the enum name; setGUI then replaces it through SetText.
		/// </summary>
		public IXSATOMediumNode(IXSATOMediumType mediumType)
		{
			this.nodeType = IXSATONodeType.MediumNode;
			this.mediumType = mediumType;
			this.Text = this.mediumType.ToString();
			this.setGUI();
		}
		
		
		protected override void setGUI()
		{
			IXSATOStateSymbol stateSymbol = IXSATOStateSymbol.None;
			// determine nodestate
			if((this.NodeState & IXSATONodeState.NotInProject) == IXSATONodeState.NotInProject)
				stateSymbol = IXSATOStateSymbol.NoProject;
			else if((this.NodeState & IXSATONodeState.ForeignRouting) == IXSATONodeState.ForeignRouting)
				stateSymbol = IXSATOStateSymbol.Link;
			
			//check Image for existence
			int imagePointer = mediumImagePointer[(int)mediumType][(int)stateSymbol];
			if(imagePointer >= 0)
			{
				this.ImageIndex = imagePointer;
				this.SelectedImageIndex = imagePointer;
			}
			else
			{
				// 5 pixels of state mark + 16 of medium icon = 21, the width of the shared image
				// list.
				Bitmap mediumImg = new Bitmap(21, 16);
				Graphics g = Graphics.FromImage(mediumImg);
				// state symbol
				g.DrawImage(stateImages[(int)stateSymbol], 0, 0, 5, 16);
				// medium image
				g.DrawImage(mediumImages[(int)mediumType], 5, 0, 16,16);
				
				g.Dispose();
				IXSATOTreeView.IXSATOImageList.Images.Add(mediumImg);
				this.ImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count-1;
				this.SelectedImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count-1;
				// Caches the appended index so later nodes with the same medium and state reuse
				// the image.
				mediumImagePointer[(int)mediumType][(int)stateSymbol] = IXSATOTreeView.IXSATOImageList.Images.Count-1;
			}
			setCommonGUI();
			this.SetText();
		}
		public override String GetName()
		{
			String strLabel ="";

			// Channel numbers are shown from 1; e.g. UseChannel2 (value 1) with Profibus gives
			// "(2) Profibus".
			strLabel = "(" + ((int)this.Channel +1).ToString()+ ") " + this.MediumType;
			strLabel = strLabel.Trim(' ');

			return strLabel;
		}
	}
}
