/*
 * Converts between DeviceType and IXSATODeviceType by casting the underlying enum value.
 */
using System;
namespace IXSATO.Defines
{
	public class Helper
	{
		public static IXSATODeviceType GetIXSATODeviceType(DeviceType devType)
		{
			return (IXSATODeviceType) devType;
		}

		public static DeviceType GetDeviceType(IXSATODeviceType devType)
		{
			switch(devType)
			{
				case IXSATODeviceType.Unknown:
				case IXSATODeviceType.Inapplicable:

					// Only these two values throw; every other value is cast without a range
					// check.
					throw new Exception("Cast into DeviceType not poosible.");


				default:
					return (DeviceType) devType;
			}
		}
	}
}
