using System;
using IXSATO.IPOS.Movidrive;

namespace Examples
{
    /// <summary>
    /// 002 IPOS: disassembles the program words given (decimal or 0x hex) for generation A or B,
    /// with positions in mm (numerator 1, denominator 10), and assembles the text back.
    /// </summary>
    static class Example002
    {
        public static void Run(string[] args)
        {
            bool b = args[0] == "B";
            DisAssemNet dis = b ? (DisAssemNet)new DisAssemB() : new DisAssemA();
            ushort[] worte = new ushort[args.Length - 1];
            for (int i = 1; i < args.Length; i++)
                worte[i - 1] = args[i].StartsWith("0x") ? Convert.ToUInt16(args[i].Substring(2), 16) : Convert.ToUInt16(args[i]);

            IposAsmProgramm prog = new IposAsmProgramm();
            dis.DisAssembler(prog, worte, 1, 10, "mm");
            foreach (IposAsmZeile zeile in prog)
                Console.WriteLine(zeile.Text.TrimEnd());

            IposInfo info = b ? (IposInfo)new IposInfoB() : new IposInfoA();
            try
            {
                dis.Assembler(info, prog, 1, 10);
                Console.Write("assembled:");
                for (int i = 0; i < info.wLenHexProg; i++)
                    Console.Write(" 0x" + info.awProg[i].ToString("X4"));
                Console.WriteLine();
            }
            catch (AssemException e)
            {
                Console.WriteLine("assembler error: " + e.Message);
            }
        }
    }
}
