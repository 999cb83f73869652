/*
 * Represents one device as a WinForms tree node whose icon and text follow the attached device,
 * its routing info and its IXSATONodeState flags. Icons are built on demand. setGUI picks a state
 * symbol and a device type, then looks them up in a static cache of indexes into the shared
 * IXSATOTreeView.IXSATOImageList. On a miss it paints a 21x16 composite of state mark plus device
 * icon, appends it and caches its index, so each type/state pair is drawn once per process.
 * GetName builds the label from the address and signature-or-label switches that SetText stores,
 * plus one status suffix.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IXSATO.Defines
{
	/// <summary>
	/// Summary description for IXSATODeviceNode.
	/// Repräsentiert ein Gerät im Baum, Signatur wird angezeigt
	/// </summary>
	public class IXSATODeviceNode : IXSATOTreeNode
	{
		#region member attributes
		/// <summary>
		/// Public static fields, not constants, so any code can replace these texts; GetName reads
		/// them each time it builds a name.
		/// </summary>
		public static String StrNoCommPath  = "no communication path";
		public static String StrNoAccess    = "no access";
		public static String StrWrongProperties = "differing properties";
		public static String StrWrongDevice = "wrong unit";
		public static String StrNoSig       = "no signature";
		public static String StrUnknownAddress = "unknown address";
		public static String StrNoAxis       = "no axis type";

		private bool          showAddress;
		private bool          showSignature;
		private IXSATODevice     device;
		private IXSATODeviceRoutingInfo routingInfo;
		private bool isGateway;
		//die position in diesen arrays korrespondiert mit den werten des IXSATODeviceType enums
		private static Bitmap[]  deviceImages = {
													new Bitmap(typeof(IXSATODeviceNode), "ikon_MOVIAXES.bmp"), //MoviAxis
													new Bitmap(typeof(IXSATODeviceNode), "MDX.bmp"),    //MoviDriveA
													new Bitmap(typeof(IXSATODeviceNode), "MDX_B.bmp"),    //MoviDrive B
													new Bitmap(typeof(IXSATODeviceNode), "MM.bmp"),    //Movimot_B
													new Bitmap(typeof(IXSATODeviceNode), "MM.bmp"),    //Movimot_C
													new Bitmap(typeof(IXSATODeviceNode), "MM.bmp"),    //Movimot_C_ASI
													new Bitmap(typeof(IXSATODeviceNode), "ikon_MOVITRAC_07A.bmp"), //MoviTrac07(A)
													new Bitmap(typeof(IXSATODeviceNode), "ikon_MOVITRAC_B.bmp"), //Movitrac_B
													new Bitmap(typeof(IXSATODeviceNode), "MoviPLC.bmp"),  //MoviPLC
													new Bitmap(typeof(IXSATODeviceNode), "UFx.bmp"),  //UFx
													new Bitmap(typeof(IXSATODeviceNode), "MQx.bmp"),  //MFx
													new Bitmap(typeof(IXSATODeviceNode), "MQx.bmp"),  //MQx
													new Bitmap(typeof(IXSATODeviceNode), "S7.bmp"),    //Simatic S7
													new Bitmap(typeof(IXSATODeviceNode), "Icon_PC.bmp"),    //EthernetServer
													new Bitmap(typeof(IXSATODeviceNode), "MDX.bmp"),    //MoviGear
													new Bitmap(typeof(IXSATODeviceNode), "MDX.bmp"),    //MoviTrans
													null,
													null,
													null,
													new Icon(typeof(IXSATODeviceNode), "Inapplicable.ico").ToBitmap(), //MoviFit_MC
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), 	//MoviFit_FC
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_SC
													new Bitmap(typeof(IXSATODeviceNode), "Icon_TwinCAT.bmp"),    //TwinCAT
													new Bitmap(typeof(IXSATODeviceNode), "Icon_PC.bmp"), //MoviVision
													new Bitmap(typeof(IXSATODeviceNode), "MoviPLCAdvanced.bmp"),  //MoviPLCAdvanced
													new Bitmap(typeof(IXSATODeviceNode), "UFx.bmp"),  //GatewayDF
													null,
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_MC_C
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_MC_T
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_FC_C
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_FC_T
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_SC_C
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_SC_T
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_X_C
													new Bitmap(typeof(IXSATODeviceNode), "MC07.bmp"), //MoviFit_X_T 34
													null, //35, 
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null,
													null, //50
													new Icon(typeof(IXSATODeviceNode), "Unknown.ico").ToBitmap(), //Unknown
													new Icon(typeof(IXSATODeviceNode), "Inapplicable.ico").ToBitmap() //Inapplicable
		
												};
		/// <summary>
		/// Builds a table with one row per deviceImages entry and one column per state image, every
		/// cell -1, meaning no composite image is cached yet.
		/// </summary>
		private static int[][] initDeviceImagePointer()
		{
			// Rows are indexed by the (int) value of IXSATODeviceType, so deviceImages must reach
			// at least index 52 (Inapplicable) or setGUI throws on the lookup.
			int[][] deviceImagePointer = new int[deviceImages.Length][];

			for(int i=0; i<deviceImagePointer.Length; i++)
			{
				deviceImagePointer[i] = new int[stateImages.Length];

				for(int k=0; k<deviceImagePointer[i].Length; k++)
				{
					deviceImagePointer[i][k] = -1;
				}
			}
			return deviceImagePointer;
		}
		// es werden -1 für nicht initialisierte elemente verwendet
		private static int[][] deviceImagePointer = initDeviceImagePointer();

		/// <summary>
		/// Setting the device redraws the icon and text at once, so a type change shows without
		/// another call.
		/// </summary>
		public IXSATODevice Device
		{
			set{
				this.device = value;
				this.setGUI();
			}
			get{
				return this.device;
			}
		}
		public IXSATODeviceRoutingInfo RoutingInfo
		{
			set{
				this.routingInfo = value;
			}
			get{
				return this.routingInfo;
			}
		}

		/// <summary>
		/// Fixed in the constructor; nothing in this class changes it.
		/// </summary>
		public bool IsGateway{
			get{
				return isGateway;
			}
		}

		#endregion // attributes

		#region constructors

		/// <summary>
		/// Starts with no device and a default routing info, so the first setGUI shows the Unknown
		/// icon and, with both switches off, the text [no axis type].
		/// </summary>
		public IXSATODeviceNode(bool isGateway):base()
		{
			nodeType = IXSATONodeType.DeviceNode;
			this.isGateway = isGateway;
			this.device = null;
			this.routingInfo = new IXSATODeviceRoutingInfo();
			this.showAddress = false;
			this.showSignature = false;
			this.setGUI();
		}
		#endregion //constructors
		
		/// <summary>
		/// Stores the display switches, which the parameterless GetName reads, then refreshes the
		/// text.
		/// </summary>
		public void SetText(bool showAddress,bool showSignature)
		{
			this.showAddress = showAddress;
			this.showSignature = showSignature;
			this.SetText();
		}
		protected override void setGUI()
		{
			// NotInProject wins over ForeignRouting; with neither flag the None symbol is used.
			IXSATOStateSymbol stateSymbol = IXSATOStateSymbol.None;
			// determine nodestate
			if((this.NodeState & IXSATONodeState.NotInProject) == IXSATONodeState.NotInProject)
				stateSymbol = IXSATOStateSymbol.NoProject;
			else if((this.NodeState & IXSATONodeState.ForeignRouting) == IXSATONodeState.ForeignRouting)
				stateSymbol = IXSATOStateSymbol.Link;
			
			// determine type
			IXSATODeviceType type = (device==null)? IXSATODeviceType.Unknown : this.device.Type;
			
			//check image for existence
			int imagePointer = deviceImagePointer[(int)type][(int)stateSymbol];
			// A non-negative entry is an index already added to the shared image list, reused so
			// identical icons are not added twice.
			if(imagePointer >= 0)
			{
				this.ImageIndex = imagePointer;
				this.SelectedImageIndex = imagePointer;
			}
			else
			{
				// 21 wide = 5 for the state mark + 16 for the device icon, matching the ImageSize
				// of IXSATOTreeView.IXSATOImageList.
				Bitmap deviceImg = new Bitmap(21, 16);
				Graphics g = Graphics.FromImage(deviceImg);
				// state symbol
				g.DrawImage(stateImages[(int)stateSymbol], 0, 0, 5, 16);
				// device image
				g.DrawImage(deviceImages[(int)type], 5, 0, 16,16);
				
				g.Dispose();
				// The new image is appended last, so Count-1 is its index; the cached index stays
				// valid only while the shared list is only appended to, never reordered or
				// cleared.
				IXSATOTreeView.IXSATOImageList.Images.Add(deviceImg);
				this.ImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count-1;
				this.SelectedImageIndex = IXSATOTreeView.IXSATOImageList.Images.Count-1;
				deviceImagePointer[(int)type][(int)stateSymbol] = IXSATOTreeView.IXSATOImageList.Images.Count-1;
			}
			setCommonGUI();
			this.SetText();
		}
		public override String GetName()
		{
			return GetName(showAddress, showSignature);
		}
		/// <summary>
		/// With showAddress, no IP and LastAddress 5, plus the label Axis1, this builds "5: Axis1";
		/// with HasIP the IPAddress string replaces the number. A null or empty signature or label
		/// gives a bracketed placeholder instead.
		/// </summary>
		public String GetName(bool showAddress, bool showSignature)
		{
			String name = "";
			
			if(showAddress)
			{
				if(routingInfo == null)
				{
					name += "[" + StrUnknownAddress + "]: ";
				}
				else
				{
					String strAddr = (this.routingInfo.HasIP)?
						this.routingInfo.IPAddress : routingInfo.Address.LastAddress.ToString();
					name += strAddr + ": ";
				}
			}
			if(showSignature)
			{
				if(device == null || device.Signature == null || device.Signature == "")
					name += "["+StrNoSig+"]";
				else
					name += device.Signature;
			}
			else
			{
				if(device == null || device.Label == null || device.Label == "")
					name += "["+StrNoAxis+"]";
				else
					name += device.Label;
			}
			// Strips leading and trailing spaces and NUL characters, such as padding that a
			// signature or label may carry.
			name = name.Trim(new char[] {' ', '\0'});

			// Only the first matching status is appended, in the order NoRouting, NoAccess,
			// WrongDevice, WrongProperties; a node with both NoAccess and WrongDevice reads "5:
			// Axis1 (no access)".
			if((this.NodeState & IXSATONodeState.NoRouting) == IXSATONodeState.NoRouting)
				name += " (" + StrNoCommPath + ")";
			else if((this.NodeState & IXSATONodeState.NoAccess) == IXSATONodeState.NoAccess)
				name += " (" + StrNoAccess + ")";
			else if((this.NodeState & IXSATONodeState.WrongDevice) == IXSATONodeState.WrongDevice)
				name += " (" + StrWrongDevice + ")";
			else if((this.NodeState & IXSATONodeState.WrongProperties) == IXSATONodeState.WrongProperties)
				name += " (" + StrWrongProperties + ")";
			return name;	
		}

	}
}
