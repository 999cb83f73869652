/*
 * Prints the projects and result files of the solution named by args[0], and, for its first
 * project, the release outputs with their references. The release list is saved to the file
 * args[1] and read back with FilesList.Deserialize. The last lines round-trip a uint through
 * BitConverterMotorola bytes, build and split a double word with UtilsNet, and turn a string into
 * values and back.
 */
using System;
using IXSATO.Utilities;
using PreInstaller;

namespace Examples
{
    /// <summary>
    /// 007 IXSATO.Utilities: reads a solution with its C# and setup projects, writes and reads a
    /// file list, and packs words, bytes and strings.
    /// </summary>
    static class Example007
    {
        public static void Run(string[] args)
        {
            VsSolutionFile sln = new VsSolutionFile(args[0], true);
            Console.WriteLine(sln.AnzahlProjekte + " projects: " + string.Join(", ", sln.ProjektNamen));
            Console.WriteLine("Debug:   " + string.Join(", ", sln.ErgebnisDateienDebug));
            Console.WriteLine("Release: " + string.Join(", ", sln.ErgebnisDateienRelease));
            Console.WriteLine("AssemblyInfo: " + string.Join(", ", sln.AssemblyInfoDateien));
            // Index 0 needs at least one project in the solution.
            string ersterName = sln.ProjektNamen[0];
            Console.WriteLine(ersterName + " and its references: " + string.Join(", ", sln.ErgebnisDateienReleaseRefs(ersterName)));
            Console.WriteLine("file list written: " + sln.SpeichereDateienUnter(sln.ErgebnisDateienRelease, args[1]));
            // Reads the file just written at args[1], so the printed list shows what
            // SpeichereDateienUnter stored.
            Console.WriteLine("file list read: " + string.Join(", ", FilesList.Deserialize(args[1]).Files));

            byte[] motorola = BitConverterMotorola.GetBytes((uint)0x12345678);
            Console.WriteLine("Motorola bytes: " + BitConverter.ToString(motorola) + " -> 0x" + BitConverterMotorola.ToUInt32(motorola, 0).ToString("X8"));
            uint dw = UtilsNet.MakeDWord(UtilsNet.MakeWord(0x34, 0x12), 0xABCD);
            Console.WriteLine("words: 0x" + dw.ToString("X8") + " hi 0x" + UtilsNet.HiWord(dw).ToString("X4") + " lo 0x" + UtilsNet.LoWord(dw).ToString("X4"));
            uint[] werte = UtilsNet.GetValuesOfString("IXSATO tools", false);
            Console.WriteLine("string as values: " + werte.Length + " -> '" + UtilsNet.GetStringOfValues(werte, false) + "'");
        }
    }
}
