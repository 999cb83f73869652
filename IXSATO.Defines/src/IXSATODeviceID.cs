/*
 * Identifies a device by an ID type and an ID string, both fixed at construction. Equality and
 * hashing both work on the ToString text, "IXSATODeviceID{<type>:<id>}", so two instances with the
 * same type and ID behave as the same key in a hash table.
 */
using System;

namespace IXSATO.Defines
{
	public class IXSATODeviceID
	{
		public IXSATODeviceID(IXSATODeviceIDType type, String id)
		{
			this.type = type;
			this.id = id;
		}
		//***************** Properties ****************
		public String ID
		{
			get { return this.id; }
		}
		public IXSATODeviceIDType Type
		{
			get { return this.type; }
		}
		//********************* Methods *******************************
		public override bool Equals(object obj)
		{
			// Null or a different runtime type is not equal.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			// A null ID renders as an empty string, so it equals an empty ID of the same type.
			return this.ToString() == obj.ToString();
		}
		public override int GetHashCode()
		{
			return this.ToString().GetHashCode();
		}
		public override String ToString()
		{
			return GetType().Name + "{" + this.Type + ":" + this.ID + "}";
		}
		//*********************** Attributes *****************************
		private String id = null;
		private IXSATODeviceIDType type;
	}
}
