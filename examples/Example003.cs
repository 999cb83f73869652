using System;
using System.IO;
using IXSATO.Movidrive.LzwRle;

namespace Examples
{
    /// <summary>
    /// 003 LzwWrap: compresses a file, decompresses it again, and shows the error codes of a
    /// too small buffer and of damaged data.
    /// </summary>
    static class Example003
    {
        public static void Run(string[] args)
        {
            byte[] original = File.ReadAllBytes(args[0]);
            byte[] gepackt = LzwWrap.BZipCompress(args[0]);
            byte[] entpackt = LzwWrap.BZipDecompress(gepackt);
            Console.WriteLine(original.Length + " bytes -> " + gepackt.Length + " packed -> " + entpackt.Length
                + " unpacked, equal: " + (Convert.ToBase64String(original) == Convert.ToBase64String(entpackt)));

            byte[] klein = new byte[1];
            uint len = (uint)klein.Length;
            Console.WriteLine("too small buffer: " + LzwWrap.BZipDecompress(klein, ref len, gepackt));
            byte[] kaputt = (byte[])gepackt.Clone();
            kaputt[0] ^= 0xFF;
            byte[] ziel = new byte[original.Length + 100];
            len = (uint)ziel.Length;
            Console.WriteLine("damaged data: " + LzwWrap.BZipDecompress(ziel, ref len, kaputt));
        }
    }
}
