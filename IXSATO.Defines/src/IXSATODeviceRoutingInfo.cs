using System;
using System.Xml.Serialization;

namespace IXSATO.Defines
{
	/// <summary>
	/// Zweck: Diese Klasse erfährt die Daten der Xml-Schnittstelle
	/// and bündelt diese in Devices
	/// </summary>
	[Serializable]
	public class IXSATODeviceRoutingInfo
	{
		#region attributes
		
		// Data,information from client routing
		[XmlElement("Address", IsNullable=false)]
		public SeciAddressData Address ;
		
		/// <summary>
		/// Only read for display when HasIP is true.
		/// </summary>
		[XmlElement("IpAddress", IsNullable=false)]
		public string IPAddress = null;
		
		[XmlAttribute("HasIP")]
		public bool HasIP = false;
		
		// Data,information added by the system
		[XmlAttribute("Channel")]
		public SeciChannel Channel;

		
		#endregion attributes

		#region constructors
		public IXSATODeviceRoutingInfo()
		{
			this.Channel = SeciChannel.UseChannel1;
			this.IPAddress = null;
			this.HasIP = false;
			this.Address = new SeciAddressData(0,0,0,0,0);
		}

		public IXSATODeviceRoutingInfo(SeciChannel channel, SeciAddressData address)
		{
			this.Channel = channel;
			this.Address = address;
			this.IPAddress = null;
			this.HasIP = false;
		}
		#endregion constructors

		/// <summary>
		/// Two infos are equal when their ToString texts match, so Equals and GetHashCode stay
		/// consistent; a null or other-typed argument is not equal.
		/// </summary>
		public override bool Equals(object obj) 
		{
			if(obj == null || this.GetType() != obj.GetType())
				return false;
			return this.ToString() == obj.ToString();
		}
		public override int GetHashCode()
		{
			return this.ToString().GetHashCode();
		}
		/// <summary>
		/// Covers every field, as Equals and GetHashCode rely on it; the Address part depends on
		/// SeciAddressData.ToString.
		/// </summary>
		public override string ToString() 
		{
			return this.GetType().Name + "{" + this.Channel + ":" + this.HasIP + ":" + this.IPAddress + ":" + this.Address + "}";
		}
	}
}
