/*
 * Defines the XML-serializable project model: a project holds its devices, network views and
 * project views, and the names of the active view of each kind. SeciAddressData is a small
 * five-byte address path that is serialized as XML attributes. The project is written under a
 * MotionStudioProject root element. Its FileInfo and FileStream are held in memory only and are
 * not serialized. Views are found by linear scans over the view lists by name, and the active-view
 * getters resolve the stored names on every call.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

namespace IXSATO.Defines
{
	/// <summary>
	/// Stores a path of up to three addresses joined by two channels; a zero channel marks where
	/// the path ends.
	/// </summary>
	[System.SerializableAttribute()]
	public class SeciAddressData : System.ICloneable
	{
		[XmlAttribute("adr0")]
		public byte SubAddress0;
		[XmlAttribute("adr1")]
		public byte SubAddress1;
		[XmlAttribute("adr2")]
		public byte SubAddress2;
		[XmlAttribute("ch1")]
		public byte SubChannel1;
		[XmlAttribute("ch2")]
		public byte SubChannel2;

		/// <summary>
		/// Parameters come in path order (address0, channel1, address1, channel2, address2), which
		/// is not the field order.
		/// </summary>
		public SeciAddressData(byte subAddress0, byte subChannel1,
							   byte subAddress1, byte subChannel2,
							   byte subAddress2)
		{
			this.SubAddress0 = subAddress0;
			this.SubAddress1 = subAddress1;
			this.SubAddress2 = subAddress2;
			this.SubChannel1 = subChannel1;
			this.SubChannel2 = subChannel2;
		}
		public SeciAddressData()
		{
		}

		/// <summary>
		/// Picks the address that ends the path: e.g. SubChannel1 = 3 and SubChannel2 = 0 give
		/// SubAddress1; both channels nonzero give SubAddress2. The setter writes the same field
		/// that the getter reads.
		/// </summary>
		[XmlIgnore()]
		public byte LastAddress {
			get
			{
				if (this.SubChannel1 == 0)
				{
					return this.SubAddress0;
				}
				else if (this.SubChannel2 == 0)
				{
					return this.SubAddress1;
				}
				else
				{
					return this.SubAddress2;
				}
			}
			set
			{
				if (this.SubChannel1 == 0)
				{
					this.SubAddress0 = value;
				}
				else if (this.SubChannel2 == 0)
				{
					this.SubAddress1 = value;
				}
				else
				{
					this.SubAddress2 = value;
				}
			}
		}

		public override string ToString()
		{
			return this.GetType().Name + "{" + this.SubAddress0 + ":" + this.SubChannel1 + ":" + this.SubAddress1 + ":" + this.SubChannel2 + ":" + this.SubAddress2 + "}";
		}
		public object Clone()
		{
			SeciAddressData newAddressData = new SeciAddressData();
			newAddressData.SubAddress0	= this.SubAddress0;
			newAddressData.SubChannel1	= this.SubChannel1;
			newAddressData.SubAddress1	= this.SubAddress1;
			newAddressData.SubChannel2	= this.SubChannel2;
			newAddressData.SubAddress2	= this.SubAddress2;
			return newAddressData;
		}

	}


	
	[XmlRootAttribute("MotionStudioProject")]
	public class IXSATOProject : System.ICloneable
	{
		[XmlAttribute("Name")]
		public String Name = null;
		[XmlElement("SyntaxVersion",IsNullable=false)]
		public String SyntaxVersion = null;
		/// <summary>
		/// Neither the file info nor the open stream is serialized; both start out null.
		/// </summary>
		[XmlIgnore()]
		public FileInfo ProjectFile = null;
		[XmlIgnore()]
		public FileStream ProjectStream = null;
		[XmlArrayItemAttribute("Device",Type = typeof(IXSATODevice))]
		public System.Collections.ArrayList Devices;
		[XmlArrayItemAttribute("NetworkView",Type = typeof(IXSATOView))]
		public ArrayList NetworkViews = null;
		[XmlArrayItemAttribute("ProjectView",Type = typeof(IXSATOView))]
		public ArrayList ProjectViews = null;
		[XmlElement("ActiveNetworkView",IsNullable=false)]
		public String ActiveNetworkViewName = null;
		[XmlElement("ActiveProjectView",IsNullable=false)]
		public String ActiveProjectViewName = null;
		[XmlElement("Author",IsNullable=false)]
		public String Author = null;
		[XmlElement("Comment",IsNullable=false)]
		public String Comment = null;

		/// <summary>
		/// Returns null when no name is set or no network view has that name; if names repeat, the
		/// first match wins.
		/// </summary>
		public  IXSATOView GetActiveNetworkView()
		{
			if (this.ActiveNetworkViewName == null || this.ActiveNetworkViewName == "")
			{
				return null;
			}
			foreach (IXSATOView view in this.NetworkViews)
			{
				if (view.Name == this.ActiveNetworkViewName)
				{
					return view;
				}
			}
			return null;
		}
		public  IXSATOView GetActiveProjectView()
		{
			if (this.ActiveProjectViewName == null || this.ActiveProjectViewName == "")
			{
				return null;
			}
			foreach (IXSATOView view in this.ProjectViews)
			{
				if (view.Name == this.ActiveProjectViewName)
				{
					return view;
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike the active-view getters, this has no special case for null or empty names; it
		/// compares them like any other name.
		/// </summary>
		public  IXSATOView GetNetworkViewByName(string name)
		{
			foreach (IXSATOView view in this.NetworkViews)
			{
				if (view.Name == name)
				{
					return view;
				}
			}
			return null;
		}

		public IXSATOView GetProjectViewByName(string name)
		{
			foreach (IXSATOView view in this.ProjectViews)
			{
				if (view.Name == name)
				{
					return view;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// SyntaxVersion and both active view names stay null, so GetActiveNetworkView and
		/// GetActiveProjectView return null until a name is assigned.
		/// </summary>
		public  IXSATOProject()
		{
			this.Name = "";
			this.ProjectStream = null;
			this.ProjectFile = null;
			this.Devices = new ArrayList();
			this.NetworkViews = new ArrayList();
			this.ProjectViews = new ArrayList();
			this.ActiveNetworkViewName = null;
			this.ActiveProjectViewName = null;
			this.Author = "";
			this.Comment = "";
		}
		/// <summary>
		/// Devices, ProjectFile and ProjectStream are shared with the original rather than copied,
		/// so a device added to the clone also appears in the original. Each view is rebuilt as a
		/// new IXSATOView but keeps the original's stream, file and view control.
		/// </summary>
		public object Clone()
		{
			IXSATOProject clone = new IXSATOProject();
			clone.Name								= this.Name;
			clone.SyntaxVersion						= this.SyntaxVersion;					
			clone.ProjectFile						= this.ProjectFile;
			clone.ProjectStream						= this.ProjectStream;
			clone.Devices							= this.Devices;					
			clone.ActiveNetworkViewName				= this.ActiveNetworkViewName;
			clone.ActiveProjectViewName				= this.ActiveProjectViewName;					
			clone.Author							= this.Author;							
			clone.Comment							= this.Comment;				
			foreach (IXSATOView view in this.NetworkViews)
			{
				IXSATOView clonedView = new IXSATOView();
				clonedView.Name					= view.Name;
				clonedView.RelativeFilePath		= view.RelativeFilePath;
				clonedView.Stream				= view.Stream;
				clonedView.File					= view.File;
				clonedView.ViewControl			= view.ViewControl;
				clone.NetworkViews.Add(clonedView);			
					
			}
			foreach (IXSATOView view in this.ProjectViews)
			{
				IXSATOView clonedView = new IXSATOView();
				clonedView.Name					= view.Name;
				clonedView.RelativeFilePath		= view.RelativeFilePath;
				clonedView.Stream				= view.Stream;
				clonedView.File					= view.File;
				clonedView.ViewControl			= view.ViewControl;

				clone.ProjectViews.Add(clonedView);
			}
			return clone;
		}
		public override String ToString()
		{
            return typeof(IXSATOProject).Name + "{" + this.Name + "}";
		}
	}
}
