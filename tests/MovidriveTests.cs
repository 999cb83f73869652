using IXSATO.Defines;
using DeviceType = IXSATO.Movidrive.Utilities.DeviceType;
using Xunit;

namespace Tests
{
    public class MovidriveTests
    {
        // Device-type word: type low nibble in bits 16-19, high nibble in bits 12-15, class letter in bits 8-11.
        [Theory]
        [InlineData(0x000D0200u, IXSATODeviceType.MDX_B)]      // MOVIDRIVE B
        [InlineData(0x00010100u, IXSATODeviceType.MDX_A)]      // MOVIDRIVE A
        [InlineData(0x00050200u, IXSATODeviceType.MC07B)]      // MOVITRAC B
        [InlineData(0x00050100u, IXSATODeviceType.MC07)]       // MOVITRAC 07
        [InlineData(0x00041000u, IXSATODeviceType.MDN)]        // MOVIAXIS (type 20)
        [InlineData(0x00091000u, IXSATODeviceType.MoviVision)] // MoviVision (type 25)
        [InlineData(0x00000000u, IXSATODeviceType.Unknown)]
        public void DeviceTypeWordMapsToDefinesMember(uint wert, IXSATODeviceType erwartet)
        {
            Assert.Equal(erwartet, DeviceType.GetIXSATODeviceType(wert));
        }
    }
}
