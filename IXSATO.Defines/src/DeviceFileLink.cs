/*
 * Pairs a device identifier with a full path string; both start out null.
 */
namespace IXSATO.Defines
{
	public class DeviceFileLink
	{
		public IXSATODeviceID DeviceID = null;
		public string VdFullPath = null;
	}
}
