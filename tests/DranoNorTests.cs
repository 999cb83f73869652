/*
 * Drives the DranoNor add-in builder end to end: the wizard form is stepped through by clicking
 * its forward button and its private controls, while a Dialoge instance answers each modal dialog
 * and can fill its text boxes first. Built add-ins are checked by loading them with AddIn, by
 * running them under Mono as processes with install and uninstall options, and by comparing their
 * data as one string from Inhalt. Other tests build add-ins from an XML config file, feed bad
 * command lines to the private Main, damage an add-in's bytes and read an assembly's GUID. Each
 * test works in its own temp folder from Ordner.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DranoNor;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class DranoNorTests
    {
        /// <summary>
        /// Path of the DranoNor assembly itself: run as a program in the config test, and used as a
        /// file that is not an add-in.
        /// </summary>
        static readonly string Programm = typeof(AddIn).Assembly.Location;

        static T Feld<T>(object o, string name)
        {
            // Delegates to VdiTests.Feld so both test classes share one lookup; here its result is
            // used as the form's control with the given name.
            return VdiTests.Feld<T>(o, name);
        }

        static string Ordner()
        {
            // The folder name is "dn" plus the first 8 hex digits of a fresh GUID, so each call
            // gets its own folder, and names built from it don't collide between tests.
            string dir = Path.Combine(Path.GetTempPath(), "dn" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs a program under Mono as its own process; returns the exit code.</summary>
        internal static int Starte(string exe, params string[] args)
        {
            // The exe path is quoted; the arguments are joined by single spaces as given.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                // Waits at most 60000 ms; a hang fails the test with the exe's name instead of
                // blocking the run.
                Assert.True(p.WaitForExit(60000), "timeout: " + exe);
                return p.ExitCode;
            }
        }

        static void Weiter(Form1 f)
        {
            Feld<Button>(f, "buttonForward").PerformClick();
        }

        static void Setze(Form dialog, string feld, string text)
        {
            FieldInfo fi = dialog.GetType().GetField(feld, BindingFlags.NonPublic | BindingFlags.Instance);
            // Dialogs without the named field are left alone, so one Ausfuellen action can be
            // applied to every dialog Dialoge sees, message boxes included.
            if (fi != null)
                ((TextBox)fi.GetValue(dialog)).Text = text;
        }

        /// <summary>
        /// The wizard as a user goes through it: new add-in, type and version, a subfolder of
        /// &lt;Temp&gt; with one file, a registry string and DWORD, then "Create AddIn".
        /// </summary>
        static string NeuesAddIn(string dir, string unterordner, string datei, string schluessel)
        {
            string addIn = Path.Combine(dir, "neu.exe");
            // Dialoge is created before the form so its timer is already running when a menu click
            // opens a modal dialog; each Ausfuellen below is set just before the click whose
            // dialog it must fill.
            using (Dialoge dialoge = new Dialoge())
            using (Form1 f = new Form1())
            {
                f.Show();
                Weiter(f);                                                        // Start: new
                Feld<ComboBox>(f, "cbPachtyp").SelectedIndex = 3;                 // Movitools
                Feld<TextBox>(f, "tbVers1").Text = "2";
                Feld<TextBox>(f, "tbKomm").Text = "Test-AddIn";
                Weiter(f);                                                        // General
                // the file list's menu before a folder is chosen
                Feld<ContextMenuStrip>(f, "cmsFileSetup2").Show(Feld<ListView>(f, "listViewFiles"), System.Drawing.Point.Empty);
                Feld<ContextMenuStrip>(f, "cmsFileSetup2").Close();
                TreeView files = Feld<TreeView>(f, "treeViewFiles");
                // The <Temp> node is the base of the new subfolder; the install test later expects
                // the file under Path.GetTempPath().
                files.SelectedNode = VdiTests.Knoten(files.Nodes, "<Temp>");
                dialoge.Ausfuellen = d => Setze(d, "textBoxInput", unterordner);
                Feld<ToolStripMenuItem>(f, "miCreateSub").PerformClick();
                // The new subfolder is selected before the next miCreateSub click, as <Temp> was
                // before the first.
                files.SelectedNode = VdiTests.Knoten(files.Nodes, unterordner);
                dialoge.Ausfuellen = d => Setze(d, "textBoxInput", "weg");
                Feld<ToolStripMenuItem>(f, "miCreateSub").PerformClick();         // a subfolder, deleted again
                // Selecting "weg" makes it the item miDeleteItem acts on; the add-in data is later
                // checked to hold no "weg".
                files.SelectedNode = VdiTests.Knoten(files.Nodes, "weg");
                Feld<ToolStripMenuItem>(f, "miDeleteItem").PerformClick();
                ((FileSystemTag2)files.SelectedNode.Tag).AddAddFiles(datei, true);  // what "add file" does with the chosen file
                Weiter(f);                                                        // Files
                TreeView reg = Feld<TreeView>(f, "treeViewReg");
                reg.SelectedNode = VdiTests.Knoten(reg.Nodes, "HKEY_CURRENT_USER");
                dialoge.Ausfuellen = d => Setze(d, "textBoxInput", schluessel);
                Feld<ToolStripMenuItem>(f, "miCreateSubKey").PerformClick();
                reg.SelectedNode = VdiTests.Knoten(reg.Nodes, Path.GetFileName(schluessel));
                dialoge.Ausfuellen = d => Setze(d, "textBoxInput", "weg");
                Feld<ToolStripMenuItem>(f, "miCreateSubKey").PerformClick();      // a sub key, deleted again
                reg.SelectedNode = VdiTests.Knoten(reg.Nodes, "weg");
                Feld<ToolStripMenuItem>(f, "miDelItem").PerformClick();
                // Checked here; the uninstall test later expects the whole key to be gone.
                Feld<CheckBox>(f, "cbRegKeyUninstall").Checked = true;
                dialoge.Ausfuellen = d => { Setze(d, "textBoxName", "Text"); Setze(d, "textBoxValue", "Hallo"); };
                Feld<ToolStripMenuItem>(f, "miAddChrStr").PerformClick();
                // The DWORD is entered as the hex text 0x10; the install test reads it back as 16.
                dialoge.Ausfuellen = d => { Setze(d, "textBoxName", "Zahl"); Setze(d, "textBoxValue", "0x10"); };
                Feld<ToolStripMenuItem>(f, "miAddDword").PerformClick();
                // Cleared so the final success message box is only confirmed.
                dialoge.Ausfuellen = null;
                Weiter(f);                                                        // Registry
                Feld<TextBox>(f, "tbAddInName").Text = addIn;
                Weiter(f);                                                        // Create AddIn
                // Texte holds the text of each dialog Dialoge answered, so the success message
                // must have appeared while the add-in was created.
                Assert.Contains("AddIn successfully created", dialoge.Texte);
                // errorCode is static on Form1, so it is read from the class, not from the form
                // instance.
                Assert.Equal(Form1.noError, Form1.errorCode);
            }
            return addIn;
        }

        [Fact]
        public void WizardCreatesAnAddInThatInstallsAndUninstallsItself()
        {
            string dir = Ordner();
            string datei = Path.Combine(dir, "inhalt.txt");
            File.WriteAllText(datei, "Inhalt");
            // Names built from the unique folder name keep the <Temp> target and the HKCU key
            // apart from other runs.
            string unterordner = Path.GetFileName(dir) + "_ziel";
            string schluessel = @"Software\DranoNorTest\" + unterordner;
            string addIn = NeuesAddIn(dir, unterordner, datei, schluessel);

            AddIn geladen = new AddIn();
            Exception exc;
            Assert.True(geladen.IsThisAnAddIn(addIn));
            // 0 is the result for a good add-in, against 1 and 2 for the cases in
            // DamagedOrPlainFileIsNoAddIn.
            Assert.Equal(0, geladen.LoadAddInData(addIn, false, true, out exc));
            Assert.Equal(AddIn.AddInTyp.TypMovitools, geladen.PData.PTyp);
            Assert.Equal("2", geladen.PData.VersDigit1);
            // The folder names from Ordner hold only hex digits and the other texts here contain
            // no "weg", so a "weg" in the fingerprint points to an item that was meant to be
            // deleted.
            Assert.DoesNotContain("weg", Inhalt(geladen.PData));                      // deleted items

            // The add-in is expected to place inhalt.txt in the wizard's subfolder under the temp
            // folder.
            string ziel = Path.Combine(Path.GetTempPath(), unterordner, "inhalt.txt");
            // The add-in runs as its own Mono process with -s3 and -i; exit code 0 is expected,
            // then the file and values it wrote are checked.
            Assert.Equal(0, Starte(addIn, "-s3", "-i"));
            Assert.Equal("Inhalt", File.ReadAllText(ziel));
            Assert.Contains("Finished successfully", File.ReadAllText(geladen.InstallProtocolFileName));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(schluessel))
            {
                Assert.Equal("Hallo", k.GetValue("Text"));
                Assert.Equal(16, k.GetValue("Zahl"));
            }
            // Run again with -u: the file, the key with its values, and a success line in the
            // uninstall protocol are checked.
            Assert.Equal(0, Starte(addIn, "-s3", "-u"));
            Assert.False(File.Exists(ziel));
            Assert.Null(Registry.CurrentUser.OpenSubKey(schluessel));                 // the emptied key goes too
            Assert.Contains("Finished successfully", File.ReadAllText(geladen.UninstallProtocolFileName));
        }

        [Fact]
        public void OpeningAnAddInShowsItAndCreatesAnEqualOne()
        {
            string dir = Ordner();
            string datei = Path.Combine(dir, "inhalt.txt");
            File.WriteAllText(datei, "Inhalt");
            string original = NeuesAddIn(dir, "dnoffen", datei, @"Software\DranoNorTest\offen");
            File.Delete(datei);   // the data comes from the add-in now
            string kopie = Path.Combine(dir, "kopie.exe");
            using (Dialoge dialoge = new Dialoge())
            using (Form1 f = new Form1())
            {
                f.Show();
                // Choosing the existing-add-in option with its path makes the first forward step
                // load it, so the later pages show its type, comment, files and registry data.
                Feld<RadioButton>(f, "radioButtonExist").Checked = true;
                Feld<TextBox>(f, "tbProjektName").Text = original;
                Weiter(f);
                // Index 3 and the comment are what NeuesAddIn entered.
                Assert.Equal(3, Feld<ComboBox>(f, "cbPachtyp").SelectedIndex);
                Assert.Equal("Test-AddIn", Feld<TextBox>(f, "tbKomm").Text);
                Weiter(f);
                TreeView files = Feld<TreeView>(f, "treeViewFiles");
                files.SelectedNode = VdiTests.Knoten(files.Nodes, "dnoffen");
                Assert.Contains("inhalt.txt", VdiTests.Inhalt(Feld<ListView>(f, "listViewFiles").Parent));
                Weiter(f);
                TreeView reg = Feld<TreeView>(f, "treeViewReg");
                reg.SelectedNode = VdiTests.Knoten(reg.Nodes, "offen");
                Assert.Contains("Hallo", VdiTests.Inhalt(Feld<ListView>(f, "listViewReg").Parent));
                Weiter(f);
                // The same data is saved under a second name; the comparison below needs both
                // files.
                Feld<TextBox>(f, "tbAddInName").Text = kopie;
                Weiter(f);
                Assert.Contains("AddIn successfully created", dialoge.Texte);
            }
            AddIn a = new AddIn(), b = new AddIn();
            Exception exc;
            Assert.Equal(0, a.LoadAddInData(original, false, true, out exc));
            Assert.Equal(0, b.LoadAddInData(kopie, false, true, out exc));
            // Inhalt covers type, comment, version digits, paths, file names, file bytes and
            // registry values, so equal strings mean the copy kept all of them.
            Assert.Equal(Inhalt(a.PData), Inhalt(b.PData));
        }

        static string Inhalt(AddIn.AddInData2 d)
        {
            // Builds one string per add-in: tags are separated by "|", entries by ":", and file
            // bytes go in as Base64, so Assert.Equal on two strings compares all of this content
            // at once.
            string s = d.PTyp + "|" + d.Comment + "|" + d.VersDigit1 + d.VersDigit2 + d.VersDigit3 + d.VersDigit4;
            foreach (FileSystemTag2 t in d.FileDataTags)
            {
                // Each file tag adds its path, node name and node type, then each file with its
                // data and a trailing "u" when it is flagged for uninstall.
                s += "|" + t.AddInPath + ":" + t.NodeName + ":" + t.NType;
                foreach (FileSystemTag2.AddInFile f in t.ListAddFiles)
                    s += ":" + f.FileName + "=" + Convert.ToBase64String(f.FileData) + (f.Uninstall ? "u" : "");
            }
            foreach (RegistryTag2 t in d.RegistryDataTags)
            {
                // Registry tags add their path, then their strings and DWORDs in that order,
                // marked the same way.
                s += "|" + t.AddInPath;
                foreach (RegistryTag2.AddInRegString v in t.AddString)
                    s += ":" + v.Name + "=" + v.Value + (v.Uninstall ? "u" : "");
                foreach (RegistryTag2.AddInRegDword v in t.AddDword)
                    s += ":" + v.Name + "=" + v.Value + (v.Uninstall ? "u" : "");
            }
            return s;
        }

        [Theory]
        [InlineData("-x", 0)]
        [InlineData("-s5", 0)]
        [InlineData("-ux", 0)]
        [InlineData("-v12", 0)]
        [InlineData("-c/kein/ordner/cfg.xml", 0)]
        [InlineData("-i -s", 1)]
        public void WrongCommandLineShowsTheOptionsAndExitsWithOne(string args, int index)
        {
            // Main is non-public, so it is found by reflection on DranoNor.Program and called in
            // this process, with Dialoge catching the message box it shows.
            MethodInfo main = typeof(AddIn).Assembly.GetType("DranoNor.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            using (Dialoge dialoge = new Dialoge())
            {
                // args is split on spaces, so "-i -s" becomes two arguments and the bad one is at
                // index 1; each other case is a single argument at index 0.
                Assert.Equal(Form1.commandLineError, main.Invoke(null, new object[] { args.Split(' ') }));
                Assert.Contains("Wrong Parameter at index " + index, dialoge.Texte[0]);
                Assert.Contains("Possible parameters", dialoge.Texte[0]);
            }
        }

        /// <summary>A config file: AddInData2 as XML, two files in &lt;Temp&gt;\sub, one to uninstall.</summary>
        static string Konfiguration(string dir, string unterordner, string addIn)
        {
            // Both source files go into dir; their contents "weg" and "bleibt" let later checks
            // tell them apart.
            File.WriteAllText(Path.Combine(dir, "weg.txt"), "weg");
            File.WriteAllText(Path.Combine(dir, "bleibt.txt"), "bleibt");
            FileSystemTag2 tag = new FileSystemTag2(@"<Temp>\" + unterordner);
            // True flags weg.txt for removal on uninstall; bleibt.txt, added with false, stays, as
            // InstallStateAndUninstallFlagsAreKept checks.
            tag.AddAddFiles(Path.Combine(dir, "weg.txt"), true);
            tag.AddAddFiles(Path.Combine(dir, "bleibt.txt"), false);
            // The four version digits are all "*"; the -v option in
            // ConfigFileCreatesAnAddInWithoutAWindow replaces the first three.
            AddIn.AddInData2 ad = new AddIn.AddInData2(addIn, new List<FileSystemTag2> { tag }, new List<RegistryTag2>(),
                AddIn.AddInTyp.TypSecos, "Konfig", "*", "*", "*", "*");
            string cfg = Path.Combine(dir, "cfg.xml");
            using (FileStream fs = File.Create(cfg))
                new System.Xml.Serialization.XmlSerializer(typeof(AddIn.AddInData2)).Serialize(fs, ad);
            return cfg;
        }

        [Fact]
        public void ConfigFileCreatesAnAddInWithoutAWindow()
        {
            string dir = Ordner();
            string addIn = Path.Combine(dir, "konfig.exe");
            // The builder runs as its own process with -c and the config path in one argument,
            // plus -v1.2.3; its exit code must equal Form1.noError.
            Assert.Equal(Form1.noError, Starte(Programm, "-c" + Konfiguration(dir, "dnkonfig", addIn), "-v1.2.3"));
            AddIn a = new AddIn();
            Exception exc;
            Assert.Equal(0, a.LoadAddInData(addIn, false, true, out exc));
            // -v1.2.3 fills three digits; the fourth keeps the "*" from the config.
            Assert.Equal(new[] { "1", "2", "3", "*" }, new[] { a.PData.VersDigit1, a.PData.VersDigit2, a.PData.VersDigit3, a.PData.VersDigit4 });
            Assert.Equal("bleibt", System.Text.Encoding.ASCII.GetString(a.PData.FileDataTags[0].ListAddFiles[0].FileData));
            // NodeName is the last part of the tag path <Temp>\dnkonfig.
            Assert.Equal("dnkonfig", a.PData.FileDataTags[0].NodeName);
        }

        [Fact]
        public void InstallStateAndUninstallFlagsAreKept()
        {
            string dir = Ordner();
            string unterordner = Path.GetFileName(dir) + "_st";
            string addIn = Path.Combine(dir, "status.exe");
            AddIn a = new AddIn();
            // CreateAddIn takes the config path and an empty second argument; 0 is success.
            Assert.Equal(0, a.CreateAddIn(Konfiguration(dir, unterordner, addIn), ""));
            Exception exc;
            Assert.Equal(0, a.LoadAddInData(addIn, false, true, out exc));
            string ziel = Path.Combine(Path.GetTempPath(), unterordner);

            // The calls run in this order because each depends on the install state the one before
            // left: 1 before any install, 0 then 1 for install, 0 for a forced install, then 0 and
            // 1 for uninstall.
            Assert.Equal(1, a.UninstallThisAddIn(false));            // not installed
            Assert.Equal(0, a.InstallThisAddIn(false));
            Assert.Equal(1, a.InstallThisAddIn(false));              // already installed
            Assert.Equal(0, a.InstallThisAddIn(true));               // state ignored
            // The forced install finds the files of the first install in place; the backup folder
            // is the install protocol path with _Install.txt swapped for _Backup, and weg.txt is
            // expected there as weg.txt.bak.
            Assert.True(File.Exists(Path.Combine(a.InstallProtocolFileName.Replace("_Install.txt", "_Backup"), "weg.txt.bak")));
            Assert.Equal(0, a.UninstallThisAddIn(false));
            // Uninstall removes only the file flagged true in Konfiguration; bleibt.txt keeps its
            // content.
            Assert.False(File.Exists(Path.Combine(ziel, "weg.txt")));
            Assert.Equal("bleibt", File.ReadAllText(Path.Combine(ziel, "bleibt.txt")));
            Assert.Equal(1, a.UninstallThisAddIn(false));
        }

        [Fact]
        public void DamagedOrPlainFileIsNoAddIn()
        {
            string dir = Ordner();
            string addIn = Path.Combine(dir, "kaputt.exe");
            AddIn a = new AddIn();
            Assert.Equal(0, a.CreateAddIn(Konfiguration(dir, "dnkaputt", addIn), ""));
            byte[] bytes = File.ReadAllBytes(addIn);
            // One byte 200 from the end is inverted; IsThisAnAddIn still accepts the file, while
            // LoadAddInData returns 2 with an exception naming the damage.
            bytes[bytes.Length - 200] ^= 0xFF;
            File.WriteAllBytes(addIn, bytes);
            Exception exc;
            Assert.True(a.IsThisAnAddIn(addIn));
            Assert.Equal(2, a.LoadAddInData(addIn, false, true, out exc));
            Assert.Contains("damaged", exc.Message);
            // The builder's own assembly serves as a plain file: not an add-in, and LoadAddInData
            // returns 1.
            Assert.False(a.IsThisAnAddIn(Programm));
            Assert.Equal(1, a.LoadAddInData(Programm, false, true, out exc));
        }

        [Fact]
        public void LastFoldersAreKeptAndInfoBoxShowsTheAddIn()
        {
            string dir = Ordner();
            string addIn = Path.Combine(dir, "info.exe");
            AddIn a = new AddIn();
            Assert.Equal(0, a.CreateAddIn(Konfiguration(dir, "dninfo", addIn), ""));
            using (Dialoge dialoge = new Dialoge())
            {
                using (Form1 f = new Form1())
                {
                    f.Show();
                    // Setting InitialDirectory on the first form lets the second form show whether
                    // the folder was kept.
                    Feld<OpenFileDialog>(f, "openFileDialogLoadAddIn").InitialDirectory = dir;
                    Feld<RadioButton>(f, "radioButtonExist").Checked = true;
                    Feld<TextBox>(f, "tbProjektName").Text = addIn;
                    Weiter(f);
                    string info = null;
                    // Ausfuellen runs before the info box is confirmed, so its contents are caught
                    // while it is open.
                    dialoge.Ausfuellen = d => info = VdiTests.Inhalt(d);
                    // The private click handler is invoked by reflection with a null sender;
                    // Dialoge records the InfoBox it opens as its first form.
                    typeof(Form1).GetMethod("labelInfo_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                    Assert.IsType<InfoBox>(dialoge.Formulare[0]);
                    Assert.Contains("ID:\t" + a.PData.ID, info);
                    f.Close();
                }
                using (Form1 f = new Form1())
                {
                    f.Show();
                    // A new form starts with dir as the dialog's folder, so the value outlived the
                    // first form.
                    Assert.Equal(dir, Feld<OpenFileDialog>(f, "openFileDialogLoadAddIn").InitialDirectory);
                }
            }
            // a bare file name: no folder to create, no crash
            Assert.False(DranoNor.Settings.SaveSettings("ohne_ordner.xml", new DranoNor.Settings()));
            Assert.False(Tools.SetFileContent("ohne_ordner.txt", "x"));
        }

        [Fact]
        public void GuidIsReadInADomainOfItsOwn()
        {
            string dir = Ordner();
            // A dynamic assembly whose only content is a GuidAttribute is saved as mitguid.dll in
            // dir, giving GetGuid a file with a known GUID.
            System.Reflection.Emit.AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(
                new AssemblyName("mitguid"), System.Reflection.Emit.AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new System.Reflection.Emit.CustomAttributeBuilder(
                typeof(System.Runtime.InteropServices.GuidAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "0a1b2c3d-4e5f-4061-8273-94a5b6c7d8e9" }));
            // The module's file name matches the one passed to Save, so that file holds the
            // assembly's manifest.
            ab.DefineDynamicModule("mitguid.dll", "mitguid.dll");
            ab.Save("mitguid.dll");
            string datei = Path.Combine(dir, "mitguid.dll");
            Assert.Equal("0a1b2c3d-4e5f-4061-8273-94a5b6c7d8e9", new GuidHelper().GetGuid(datei));
            // No reflection-only assembly named mitguid is left in the test's domain, so the file
            // was not read into it.
            Assert.DoesNotContain(AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies(), a => a.GetName().Name == "mitguid");
        }
    }
}
