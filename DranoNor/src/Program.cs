/*
 * Parses the command-line switches and, if all are valid, runs the Windows Forms application with
 * a Form1 built from the chosen mode, autostart level, config file and version text. Each argument
 * is lower-cased, and its first two characters select the switch, so -U and -u are the same. The
 * first invalid argument shows a usage message box, stops parsing and sets the exit code to
 * Form1.commandLineError without opening the form. The process returns Form1.errorCode.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Media;

namespace DranoNor
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // These defaults apply when a switch is absent: no autostart, install mode, no config
            // file and no version text.
            int autostartmode = Form1.ASNoAutoStart;
            bool uninstallMode = false;
            bool doesntMatterMode = false;
            string createAddInWithConfigFile = "";
            string dynamicVersionString = "";
            bool wrongParameter = false;

            for (int i = 0; i < args.Length; i++)
            {
                // Lower-casing also changes the value after the switch, so the -c file name and
                // the -v text are passed on in lower case. An argument shorter than two characters
                // is used whole and falls to the default case.
                string parameter = args[i].ToLower();
                string smallParameter = parameter.Length >= 2 ? parameter.Substring(0, 2) : parameter;

                switch(smallParameter)
                {
                    // -u and -i must be exactly two characters long, so "-ux" is rejected. Both
                    // set the same flag and the last one wins, so "-u -i" installs.
                    case "-u":
                        {
                            if (parameter.Length == 2)
                            {
                                uninstallMode = true;
                            }
                            else
                            {
                                wrongParameter = true;
                            }
                        }
                        break;

                    case "-i":
                        {
                            if (parameter.Length == 2)
                            {
                                uninstallMode = false;
                            }
                            else
                            {
                                wrongParameter = true;
                            }
                        }
                        break;

                    // Sets doesntMatterMode, which is passed to Form1 as the last constructor
                    // argument.
                    case "-a":
                        {
                            if (parameter.Length == 2)
                            {
                                doesntMatterMode = true;
                            }
                            else
                            {
                                wrongParameter = true;
                            }
                        }
                        break;

                    // Takes a number written directly after the switch, so "-s2" gives 2. The
                    // value must parse as Int32 and lie between Form1.ASNoAutoStart and
                    // Form1.ASShowNothing inclusive, or the argument is wrong.
                    case "-s":
                        {
                            if (parameter.Substring(2).Length > 0)
                            {
                                try
                                {
                                    autostartmode = Convert.ToInt32(parameter.Substring(2));
                                    if ((autostartmode < Form1.ASNoAutoStart) || (autostartmode > Form1.ASShowNothing))
                                    {
                                        wrongParameter = true;
                                    }
                                }
                                catch
                                {
                                    wrongParameter = true;
                                }
                            }
                            else
                            {
                                wrongParameter = true;
                            }
                        }
                        break;

                    // Takes a file name written directly after the switch, with no space, and the
                    // file must exist at parse time. An empty remainder also fails, because
                    // File.Exists returns false for an empty string.
                    case "-c":
                        {
                            if (File.Exists(parameter.Substring(2)))
                            {
                                createAddInWithConfigFile = parameter.Substring(2);
                            }
                            else
                            {
                                wrongParameter = true;
                            }
                        }
                        break;

                    // Needs at least three characters after the switch, so "-v1.2" passes and
                    // "-v12" is rejected.
                    case "-v":
                        {
                            if (parameter.Substring(2).Length > 2)
                            {
                                dynamicVersionString = parameter.Substring(2);
                            }
                            else
                            {
                                wrongParameter = true;
                            }
                        }
                        break;

                    default:
                        {
                            wrongParameter = true;
                        }
                        break;
                }

                // The message gives the zero-based index of the offending argument, so a bad
                // second argument reports index 1. The loop then stops, and later arguments are
                // not checked.
                if (wrongParameter)
                {
                    string message = "Command line parameters: " + string.Join(" ", args) + "\n";
                    message += string.Format("Wrong Parameter at index {0}!\n\n", i);
                    message += "Possible parameters:\n" +
                                "  -  '-U'  (Uninstall AddIn)\n" +
                                "  -  '-I'  (Install AddIn)\n" +
                                "  -  '-A'  (Ignore install state of addInd)\n" +
                                "  -  '-S'  (Autostartmode   0=NoAutostart, 1=ShowAll, 2=ShowErrorMessages, 3=ShowNothing)\n" +
                                "  -  '-C'  (Filename of a configuration file to create an AddIn)\n" +
                                "  -  '-V'  (dynamic version string)\n";
                        MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    break;
                }
            }

            // Visual styles and the text-rendering default must be set before the first window is
            // created. Run blocks until Form1 closes.
            if (!wrongParameter)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1(   autostartmode,
                                             uninstallMode,
                                             createAddInWithConfigFile,
                                             dynamicVersionString,
                                             doesntMatterMode));
            }
            else
            {
                Form1.errorCode = Form1.commandLineError;
            }
            // Returned as the process exit code. On the success path it is whatever
            // Form1.errorCode holds after the form closes.
            return Form1.errorCode;
        }
    }
}
