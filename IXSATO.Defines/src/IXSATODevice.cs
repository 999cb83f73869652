/*
 * Describes a device by signature, label, type, firmware part and firmware version, with XML
 * attributes mapping these to the serialized form. Signature and Label trim trailing spaces and
 * NUL characters, so padded values compare equal to unpadded ones. Equals compares those five
 * values. UpdateProperties copies the same five values from another device and then checks the
 * copy with Equals. VdFullPath and Options are not serialized and take no part in equality or
 * copying.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace IXSATO.Defines
{
	public class IXSATODevice
	{
		public IXSATODevice(String signature, String label, 
			IXSATODeviceType type, 
			int firmwarePart, int firmwareVersion)
		{
			// The fields are set directly here, bypassing the trimming setters, so the getters
			// trim as well.
			this.signature = signature;
			this.label = label;
			this.Type = type;
			this.FirmwarePart = firmwarePart;
			this.FirmwareVersion = firmwareVersion;			
			this.Options = new ArrayList();
		}
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor; the defaults are empty
		/// strings, Unknown and zero firmware numbers.
		/// </summary>
		public IXSATODevice()
		{
			this.signature = "";			
			this.label = "";
			this.Type = IXSATODeviceType.Unknown;
			this.FirmwarePart = 0;
			this.FirmwareVersion = 0;
			this.Options = new ArrayList();
		}
		//***************** Properties ****************
		[XmlAttribute("Signature")]
		public String Signature
		{
            get
            {
                // Trims on read because the constructor may have stored an untrimmed value, e.g.
                // "AB \0\0" reads back as "AB" and is stored that way from then on.
                if (this.signature != null)
                {
                    this.signature = this.signature.TrimEnd(' ', '\0');
                }
                return this.signature;
            }
            set
            { 
                this.signature = value;
                if (this.signature != null)
                {
                    this.signature = this.signature.TrimEnd(' ', '\0');
                }
            }
		}
		[XmlElement("Label",IsNullable=false)]
		public String Label
		{
            get
            {
                if (this.label != null)
                {
                    this.label = this.label.TrimEnd(' ', '\0');
                }
                return this.label;
            }
            set
            { 
                this.label = value;
                if (this.label != null)
                {
                    this.label = this.label.TrimEnd(' ', '\0');
                }
            }
		}
		[XmlIgnore()]
		public String VdFullPath
		{
			get { return this.vdFullPath; }
			set 
			{ 
				vdFullPath = value; 
			}
		}
	
        [XmlElement("Type")]
        public IXSATODeviceType Type;
        [XmlElement("FirmwarePart")]
        public int FirmwarePart;
        [XmlElement("FirmwareVersion")]
        public int FirmwareVersion;
		/// <summary>
		/// Not serialized, not copied by UpdateProperties and not compared by Equals.
		/// </summary>
		[XmlIgnore()]		
		public ArrayList Options;

		
		//***************** Methods ********************
		public void UpdateProperties(IXSATODevice device)
		{
            this.Signature = device.Signature;        
            this.Label = device.Label;        
            this.Type = device.Type;
            this.FirmwarePart = device.FirmwarePart;
            this.FirmwareVersion = device.FirmwareVersion;
            
			// Equals compares the same five values just copied, so this throws only if one of them
			// reads back different from the source.
			if (!this.Equals(device))
			{
				throw new Exception("IXSATODevice.UpdateProperties(): Incomplete");
			}
		}
		//******************** Object Methods
		public override bool Equals(object obj)
		{			    
			// Null or another type is not equal.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			IXSATODevice aIXSATODevice = (IXSATODevice)obj;

			// Signature and Label are read through their getters, so trailing spaces and NULs on
			// either side do not change the result.
			if (this.Signature		== aIXSATODevice.Signature	&&
                this.Label          == aIXSATODevice.Label && 
				this.Type			== aIXSATODevice.Type		&&
				this.FirmwarePart	== aIXSATODevice.FirmwarePart &&
				this.FirmwareVersion== aIXSATODevice.FirmwareVersion)
			{
				return true;
			}
			else
			{
				return false;
			}

		}
		public override int  GetHashCode()
		{
			return base.GetHashCode();
		}
		public override string ToString()
		{			
			return typeof(IXSATODevice).Name + "{" + this.Signature + "}";
		}
		//***************** Attributes ******************
		private string signature;
		private string label;
		private string vdFullPath;				
	}
}
