/*
 * Pairs a device identifier with its routing information; both start out null.
 */
namespace IXSATO.Defines
{
	public class DeviceRoutingLink
	{
		public IXSATODeviceID         DeviceID    = null;
		public IXSATODeviceRoutingInfo RoutingInfo = null;
	}
}
