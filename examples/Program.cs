/*
 * Sends the command line to one example: the first argument picks which example's Run is called,
 * and all the arguments after it are passed on to that Run. The process exits with 0 after a Run
 * returns, and with 1 after printing usage.
 */
using System;

namespace Examples
{
    /// <summary>
    /// One example per library: Examples.exe 001|002|003|004|006|007|009 [arguments].
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // rest gets one slot fewer than args, and Math.Max keeps the length from going below
            // zero. For "002 A w1 w2", rest is {"A", "w1", "w2"}.
            string[] rest = new string[Math.Max(0, args.Length - 1)];
            Array.Copy(args, 1, rest, 0, rest.Length);
            // Matching is exact and case-sensitive, so "1" or "01" does not select 001 and falls
            // to default.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "001": Example001.Run(rest); return 0;
                case "002": Example002.Run(rest); return 0;
                case "003": Example003.Run(rest); return 0;
                case "004": Example004.Run(rest); return 0;
                case "006": Example006.Run(rest); return 0;
                case "007": Example007.Run(rest); return 0;
                case "009": Example009.Run(rest); return 0;
                // Exit code 1 lets a calling script tell a usage error apart from the 0 returned
                // after an example runs.
                default:
                    Console.WriteLine("Examples.exe 001 <name> <value>          IXSATO: code revisions, settings, data folder");
                    Console.WriteLine("Examples.exe 002 A|B <word> <word> ...   IPOS: disassemble and assemble a program");
                    Console.WriteLine("Examples.exe 003 <file>                  LzwWrap: bzip2 round trip, error codes");
                    Console.WriteLine("Examples.exe 004 <type word> [<param file>]  Movidrive: device type, CRC line, MoviLink");
                    Console.WriteLine("Examples.exe 006 <xml file>              IXSATO.Defines: project XML, device tree window");
                    Console.WriteLine("Examples.exe 007 <sln file> <list file>  IXSATO.Utilities: solution, file list, byte helpers");
                    Console.WriteLine("Examples.exe 009 <file.vd0>              VarData against the device stand-in (VDATCPY_DEVICE)");
                    return 1;
            }
        }
    }
}
