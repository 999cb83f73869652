using System;
using System.IO;
using IXSATO.VarData;

namespace Examples
{
    /// <summary>
    /// 009 VarData, against the device stand-in (VDATCPY_DEVICE names its image; COM 1,
    /// address 0): reads the device type, uploads all data to a file and checks its CRC, reads
    /// the short menu, writes it back, and reads all data into memory.
    /// </summary>
    static class Example009
    {
        public static void Run(string[] args)
        {
            const byte com = 1, addr = 0;
            Console.WriteLine("session: " + VarDataNetWrapper.WOpenVarDataSession(com));
            Console.WriteLine("device type (8301): 0x" + VarDataNetWrapper.WGetParam(com, addr, 8301).ToString("X8"));
            byte[] typ = new byte[32];
            VarDataNetWrapper.WGetTypeString(com, addr, ref typ[0]);
            Console.WriteLine("type string: " + System.Text.Encoding.ASCII.GetString(typ).TrimEnd('\0'));
            Console.WriteLine("upload to " + args[0] + ": " + VarDataNetWrapper.WAllVarDataUpload(com, addr, args[0])
                + ", CRC check: " + VarDataNetWrapper.WCheckCRC16(args[0]));

            ushort[] menu = new ushort[VarDataNetWrapper.LEN_VDATMENU];
            int r = VarDataNetWrapper.WShortmenuVarDataUpload(com, addr, menu);
            Console.WriteLine("short menu: " + r + (r == 0 ? " first entries " + menu[0] + ", " + menu[1] : ""));
            if (r == 0)
                Console.WriteLine("short menu written back: " + VarDataNetWrapper.WShortmenuVarDataDownload(com, addr, menu));

            byte[] speicher = new byte[65536];
            int len = speicher.Length;
            Console.WriteLine("all data into memory: " + VarDataNetWrapper.WAllVarDataUploadMem(com, addr, speicher, ref len) + ", " + len + " bytes");
            Console.WriteLine("no device at address 5: " + VarDataNetWrapper.WGetParam(com, 5, 8301));
            int klasse = 0, code = 0, hi = 0, lo = 0;
            Console.WriteLine("last error: " + VarDataNetWrapper.WGetSubErrorCodes(ref klasse, ref code, ref hi, ref lo) + " (class 0x" + klasse.ToString("X2") + ")");
            Console.WriteLine("close: " + VarDataNetWrapper.WCloseVarDataSession());
        }
    }
}
