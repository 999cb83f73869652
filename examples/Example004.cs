using System;
using IXSATO.Movidrive.Movilink;
using IXSATO.Movidrive.Utilities;

namespace Examples
{
    /// <summary>
    /// 004 Movidrive: decodes a device-type word (decimal or 0x hex), checks the [CRC] line of a
    /// parameter file, and builds a MoviLink read request for parameter 8301.
    /// </summary>
    static class Example004
    {
        public static void Run(string[] args)
        {
            uint wert = args[0].StartsWith("0x") ? Convert.ToUInt32(args[0].Substring(2), 16) : Convert.ToUInt32(args[0]);
            DeviceType.INVERTERTYPE familie = DeviceType.GetInverterType(wert);
            Console.WriteLine("type string:   " + DeviceType.GetTypeString(wert));
            Console.WriteLine("inverter type: " + familie + ", class: " + DeviceType.GetInverterClass(wert));
            Console.WriteLine("IXSATO device: " + DeviceType.GetIXSATODeviceType(wert));
            Console.WriteLine("part number:   " + DeviceType.GibSachnummer(wert));
            Console.WriteLine("family types:  " + string.Join(", ", DeviceType.GibTypVonFamilie(familie)));
            if (args.Length > 1)
                Console.WriteLine("CRC of " + args[1] + ": " + (MdxUtilsNet.CheckCRC16(args[1]) ? "OK" : "wrong"));

            MoviLinkDefs.Service request = new MoviLinkDefs.Service(0, MoviLinkDefs.Services.MLS_READ, 0, 8301, 0, 0);
            Console.WriteLine("request: " + BitConverter.ToString(request.ByteWurst));
        }
    }
}
