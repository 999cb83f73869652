using System;
using IXSATO.CodeRevision;
using IXSATO.Settings;

namespace Examples
{
    /// <summary>
    /// 001 IXSATO: code revision notes, settings stored and read back, the program's data folder.
    /// </summary>
    [CodeRevision("Example", "14.12.2026", "first version")]
    [CodeRevision("Example", "15.12.2026", "settings added")]
    static class Example001
    {
        public static void Run(string[] args)
        {
            // Reflection returns the revision attributes in no guaranteed order.
            foreach (CodeRevisionAttribute rev in typeof(Example001).GetCustomAttributes(typeof(CodeRevisionAttribute), false))
                Console.WriteLine("revision: " + rev);

            Settings settings = new Settings("Examples001.xml");
            Console.WriteLine("last saved: " + settings.LastModification);
            // Needs at least two arguments, a key and a value. This prints the value stored before
            // this run changes it.
            Console.WriteLine("stored before: " + settings.GibWert(args[0], "(none)"));
            settings.SetzeWert(args[0], args[1]);
            // count starts at 0 when absent and grows by one on each run.
            settings.SetzeWert("count", settings.GibWert("count", 0) + 1);
            settings.SetzeWert("factor", 1.5);
            settings.LöscheWert("old");
            Console.WriteLine(args[0] + " = " + settings.GibWert(args[0]) + ", count = " + settings.GibWert("count", 0)
                + ", has old: " + settings.HatWert("old"));
            settings.Speichern();

            Console.WriteLine("data folder: " + Settings.GetIxsatoDirectory(Settings.ProgramTypes.MotionStudio,
                Environment.SpecialFolder.LocalApplicationData, "Examples"));
        }
    }
}
