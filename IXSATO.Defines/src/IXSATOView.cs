/*
 * A named view that is serialized by its relative file path, while its file, stream and view
 * control are held in memory only. The constructor installs a placeholder control, and the
 * ViewControl setter ignores null, so ViewControl never returns null.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace IXSATO.Defines
{
	public class IXSATOView
	{			
		
		//***************** Properties ****************
		[XmlIgnore()]
		public IXSATOViewControl ViewControl
		{
			set { 
				// A null assignment is dropped silently and the previous control is kept.
				if (value != null)
				{
					this.viewControl = value;
				}
			}
			get { return this.viewControl; }
		}

		//******************** Object Functions
		
		public IXSATOView()
		{
			this.viewControl = new IXSATOViewControl(null,"auto-initialized");
			this.Name = "";
			this.RelativeFilePath = null;
			this.Stream = null;
			this.File = null;
		}
		public override string ToString()
		{
			return typeof(IXSATOView).Name + "{" + this.Name + "}";
		}
		//***************** Attributes ******************
		[XmlAttribute("Name")]
		public String Name;
		[XmlElement("RelativeFilePath",IsNullable=false)]
		public String RelativeFilePath;
		[XmlIgnore()]
		public FileStream Stream = null;
		[XmlIgnore()]
		public FileInfo File = null;
		[XmlIgnore()]		
		private IXSATOViewControl viewControl = null;
		
	}
}
