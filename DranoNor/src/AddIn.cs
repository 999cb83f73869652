/*
 * Builds and runs self-contained installers by appending a payload to a copy of the running
 * executable. CreateAddIn serializes an AddInData2, either given directly or rebuilt from an XML
 * config, and writes program bytes, payload, hash, length and marker in that order. DataStart
 * reads the trailer backwards, so the same layout is both written and recognised. LoadAddInData
 * fills PData and the temp-folder paths, and InstallThisAddIn or UninstallThisAddIn then walk the
 * file tags and registry tags through Run. A per-user registry value named by the add-in ID
 * records whether an add-in is installed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace DranoNor
{
    /// <summary>
    /// An add-in is a copy of this program with its data appended: the program, the serialized
    /// AddInData2, its SHA-256 hash (32 bytes), the data length (8 bytes) and the marker
    /// "DranoNorAddIn2". Started, the copy installs or uninstalls what the data holds.
    /// </summary>
    public class AddIn
    {
        /// <summary>
        /// In the order of the type combo box.
        /// </summary>
        public enum AddInTyp { TypEEinit, TypFlashLoader, TypMotionStudio, TypMovitools, TypSecos, TypUndefined }

        /// <summary>
        /// Everything an add-in carries. Written into the add-in with the binary formatter, so
        /// the tags keep all their fields; a config file for CreateAddIn(string, string) is the
        /// same class as XML.
        /// </summary>
        [Serializable]
        public class AddInData2
        {
            /// <summary>
            /// Fields are written with the binary formatter, so adding, renaming or removing one
            /// changes the form that LoadAddInData reads back from existing add-ins.
            /// </summary>
            public string FileName = "";
            public List<FileSystemTag2> FileDataTags = new List<FileSystemTag2>();
            public List<RegistryTag2> RegistryDataTags = new List<RegistryTag2>();
            public AddInTyp PTyp = AddInTyp.TypUndefined;
            public string Comment = "";
            /// <summary>
            /// "*" is the value a version digit keeps when no version is given.
            /// </summary>
            public string VersDigit1 = "*";
            public string VersDigit2 = "*";
            public string VersDigit3 = "*";
            public string VersDigit4 = "*";
            public string Creator = "";
            /// <summary>
            /// Creator, CreationDate and ID are filled by CreateAddIn just before serializing, so
            /// values set by callers are overwritten.
            /// </summary>
            public DateTime CreationDate = DateTime.MinValue;
            public string ID = "";

            public AddInData2()
            {
            }

            public AddInData2(string fileName, List<FileSystemTag2> fileDataTags, List<RegistryTag2> registryDataTags,
                AddInTyp pTyp, string comment, string versDigit1, string versDigit2, string versDigit3, string versDigit4)
            {
                FileName = fileName;
                FileDataTags = fileDataTags;
                RegistryDataTags = registryDataTags;
                PTyp = pTyp;
                Comment = comment;
                VersDigit1 = versDigit1;
                VersDigit2 = versDigit2;
                VersDigit3 = versDigit3;
                VersDigit4 = versDigit4;
            }
        }

        /// <summary>
        /// Changing these bytes makes every existing add-in unrecognisable to DataStart.
        /// </summary>
        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("DranoNorAddIn2");
        private const int HashLength = 32;
        /// <summary>
        /// HKEY_CURRENT_USER key whose values (named by add-in ID) mark installed add-ins.
        /// </summary>
        private const string StateKey = @"Software\IXSATO\DranoNor\AddIns";

        /// <summary>
        /// Replaced by LoadAddInData and by CreateAddIn; Run and the registry state methods read
        /// the ID and tags from here.
        /// </summary>
        public AddInData2 PData = new AddInData2();
        public string InstallProtocolFileName = "";
        public string UninstallProtocolFileName = "";
        /// <summary>
        /// Set only by LoadAddInData, next to the protocol file names.
        /// </summary>
        private string backupPath = "";

        public AddIn()
        {
        }

        /// <summary>
        /// Position of the add-in data in the file bytes, or -1 when the file carries none.
        /// </summary>
        private static int DataStart(byte[] all, out int dataLength)
        {
            // dataLength stays 0 on every -1 return.
            dataLength = 0;
            // The trailer is 32 hash bytes, 8 length bytes and the 14 marker bytes, 54 in all.
            int trailer = HashLength + 8 + Marker.Length;
            if (all.Length < trailer)
                return -1;
            for (int i = 0; i < Marker.Length; i++)
                if (all[all.Length - Marker.Length + i] != Marker[i])
                    return -1;
            // The length is read with the same byte order that BitConverter.GetBytes used when
            // CreateAddIn wrote it.
            long length = BitConverter.ToInt64(all, all.Length - Marker.Length - 8);
            // A negative length or one larger than the bytes before the trailer means the tail
            // only looks like a marker.
            if (length < 0 || length > all.Length - trailer)
                return -1;
            dataLength = (int)length;
            // Example: a 10,054-byte file with length 2,000 gives a start of 10,054 - 54 - 2,000 =
            // 8,000.
            return all.Length - trailer - dataLength;
        }

        public bool IsThisAnAddIn(string fileName)
        {
            // Any read error, such as a missing or locked file, counts as not an add-in.
            try
            {
                int length;
                return DataStart(File.ReadAllBytes(fileName), out length) >= 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the add-in data of fileName into PData.
        /// </summary>
        /// <returns>0 = loaded, 1 = not an add-in, 2 = damaged or unreadable</returns>
        public int LoadAddInData(string fileName, bool showErrors, bool checkHash, out Exception exc)
        {
            exc = null;
            // Starts as "damaged"; only the missing-marker case lowers it to 1 before throwing.
            int ret = 2;
            try
            {
                byte[] all = File.ReadAllBytes(fileName);
                int length;
                int start = DataStart(all, out length);
                if (start < 0)
                {
                    ret = 1;
                    throw new Exception("'" + fileName + "' is not an AddIn");
                }
                byte[] data = new byte[length];
                Array.Copy(all, start, data, 0, length);
                // The stored hash sits right after the data, so it is compared against the 32
                // bytes at start + length.
                if (checkHash)
                {
                    byte[] hash = SHA256.Create().ComputeHash(data);
                    for (int i = 0; i < HashLength; i++)
                        if (hash[i] != all[start + length + i])
                            throw new Exception("AddIn '" + fileName + "' is damaged");
                }
                PData = (AddInData2)new BinaryFormatter().Deserialize(new MemoryStream(data));
                // Example: "Tool.exe" gives Tool_Install.txt, Tool_Uninstall.txt and the folder
                // Tool_Backup in the temp folder, so two add-ins with the same base name share
                // them.
                string name = Path.GetFileNameWithoutExtension(fileName);
                InstallProtocolFileName = Path.Combine(Path.GetTempPath(), name + "_Install.txt");
                UninstallProtocolFileName = Path.Combine(Path.GetTempPath(), name + "_Uninstall.txt");
                backupPath = Path.Combine(Path.GetTempPath(), name + "_Backup");
                return 0;
            }
            catch (Exception e)
            {
                exc = e;
                if (showErrors)
                {
                    Tools.ShowMessageBox(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return ret;
            }
        }

        /// <summary>
        /// The folder and all folders below it, full paths.
        /// </summary>
        public static ArrayList MyGetDirectories(string path)
        {
            // Depth-first, with each folder listed before the folders below it.
            ArrayList folders = new ArrayList();
            folders.Add(path);
            foreach (string dir in Directory.GetDirectories(path))
            {
                folders.AddRange(MyGetDirectories(dir));
            }
            return folders;
        }

        private bool IsInstalled()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StateKey))
            {
                // Only the presence of the value matters; its content, the install time, is not
                // read.
                return key != null && key.GetValue(PData.ID) != null;
            }
        }

        private void SetInstalled(bool installed)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StateKey))
            {
                // The value holds the install time as text, and uninstalling removes it without
                // failing when it is already gone.
                if (installed)
                    key.SetValue(PData.ID, DateTime.Now.ToString());
                else
                    key.DeleteValue(PData.ID, false);
            }
        }

        /// <returns>0 = installed, 1 = already installed, 2 = failed (see the protocol file)</returns>
        public int InstallThisAddIn(bool ignoreState)
        {
            // With ignoreState, the registry mark is skipped and the add-in runs in either state.
            if (!ignoreState && IsInstalled())
                return 1;
            return Run(true) ? 0 : 2;
        }

        /// <returns>0 = uninstalled, 1 = not installed, 2 = failed (see the protocol file)</returns>
        public int UninstallThisAddIn(bool ignoreState)
        {
            if (!ignoreState && !IsInstalled())
                return 1;
            return Run(false) ? 0 : 2;
        }

        /// <summary>
        /// Installs or uninstalls all file and registry tags, writing the protocol file.
        /// </summary>
        private bool Run(bool install)
        {
            bool ok = true;
            StreamWriter protocol = null;
            try
            {
                // The protocol file is overwritten on each run.
                protocol = new StreamWriter(install ? InstallProtocolFileName : UninstallProtocolFileName, false);
                protocol.WriteLine((install ? "Install" : "Uninstall") + " AddIn '" + PData.FileName + "' (" + PData.ID + "), " + DateTime.Now.ToString());
                protocol.WriteLine("");
                if (install)
                    Directory.CreateDirectory(backupPath);
                // File tags run before registry tags, and the first failing tag stops all later
                // ones; work already done by earlier tags stays in place.
                foreach (FileSystemTag2 fst in PData.FileDataTags)
                {
                    ok = install ? fst.InstallFileAddIn(protocol, backupPath) : fst.UninstallFileAddIn(protocol);
                    if (!ok)
                        break;
                }
                for (int i = 0; ok && i < PData.RegistryDataTags.Count; i++)
                {
                    RegistryTag2 rt = PData.RegistryDataTags[i];
                    ok = install ? rt.InstallRegistryAddIn(protocol) : rt.UninstallRegistryAddIn(protocol);
                }
                // The installed mark changes only when every tag succeeded, so a partly failed run
                // keeps the previous state.
                if (ok)
                    SetInstalled(install);
                protocol.WriteLine(ok ? "Finished successfully" : "FAILED");
            }
            catch (Exception e)
            {
                // Exceptions, including one opening the protocol file, turn into a false result;
                // the message reaches the protocol only when it was opened.
                ok = false;
                if (protocol != null)
                    protocol.WriteLine(e.Message);
            }
            finally
            {
                if (protocol != null)
                    protocol.Close();
            }
            return ok;
        }

        /// <summary>
        /// This program without any add-in data.
        /// </summary>
        private static byte[] ProgramBytes()
        {
            byte[] all = File.ReadAllBytes(Assembly.GetExecutingAssembly().Location);
            int length;
            int start = DataStart(all, out length);
            // A plain program is used whole.
            if (start < 0)
                return all;
            // Cutting at the data start keeps an add-in created from an add-in from carrying the
            // old payload as well.
            byte[] program = new byte[start];
            Array.Copy(all, program, start);
            return program;
        }

        /// <summary>
        /// Writes the add-in ad.FileName: this program with the data appended.
        /// </summary>
        /// <returns>0 = created, 1 = failed</returns>
        public int CreateAddIn(AddInData2 ad)
        {
            try
            {
                ad.Creator = Environment.UserName;
                ad.CreationDate = DateTime.Now;
                // A new GUID on every creation means a rebuilt add-in has its own install mark and
                // does not see an earlier build as installed.
                ad.ID = Guid.NewGuid().ToString();
                MemoryStream ms = new MemoryStream();
                new BinaryFormatter().Serialize(ms, ad);
                byte[] data = ms.ToArray();
                // FileMode.Create replaces an existing file of the same name.
                using (FileStream fs = new FileStream(ad.FileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] program = ProgramBytes();
                    fs.Write(program, 0, program.Length);
                    fs.Write(data, 0, data.Length);
                    // The write order must mirror DataStart, which reads marker, length and hash
                    // backwards from the end.
                    fs.Write(SHA256.Create().ComputeHash(data), 0, HashLength);
                    fs.Write(BitConverter.GetBytes((long)data.Length), 0, 8);
                    fs.Write(Marker, 0, Marker.Length);
                }
                // PData then holds the data just written, including the new ID.
                PData = ad;
                return 0;
            }
            catch (Exception e)
            {
                Tools.ShowMessageBox(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }

        /// <summary>
        /// Creates an add-in from a config file: AddInData2 as XML, the files given by their full
        /// names. A version string "a.b.c.d" replaces the version digits it gives.
        /// </summary>
        /// <returns>0 = created, 1 = failed</returns>
        public int CreateAddIn(string configFile, string versionString)
        {
            AddInData2 ad;
            try
            {
                using (FileStream fs = File.OpenRead(configFile))
                {
                    ad = (AddInData2)new XmlSerializer(typeof(AddInData2)).Deserialize(fs);
                }
                // The XML holds paths only: node data and file contents are rebuilt from them.
                foreach (FileSystemTag2 fst in ad.FileDataTags)
                {
                    // A tag is rebuilt from its AddInPath alone, and an empty AddInPath on the
                    // result marks a target folder it could not resolve.
                    FileSystemTag2 node = new FileSystemTag2(fst.AddInPath);
                    if (node.AddInPath == "")
                        throw new Exception("Unknown target folder '" + fst.AddInPath + "'");
                    fst.NType = node.NType;
                    fst.NodeName = node.NodeName;
                    fst.NodePath = node.NodePath;
                    foreach (FileSystemTag2.AddInFile aF in fst.ListAddFiles)
                        aF.FileName = Path.GetFileName(aF.FullFileName);
                    // This failure returns 1 without a message box of its own here.
                    if (!fst.LoadAddFilesFromFileSystem())
                        return 1;
                }
                foreach (RegistryTag2 rt in ad.RegistryDataTags)
                {
                    ArrayList keys = Tools.GetFolders(rt.AddInPath);
                    // A path giving more than one folder is a sub node, otherwise a main node, and
                    // its last folder becomes the node name.
                    rt.NType = keys.Count > 1 ? NodeDataTag.NodeTyp.TypSub : NodeDataTag.NodeTyp.TypMain;
                    rt.NodeName = keys.Count > 0 ? keys[keys.Count - 1].ToString() : "";
                    rt.NodePath = Tools.RegistryRoot + "\\" + rt.AddInPath;
                }
            }
            catch (Exception e)
            {
                Tools.ShowMessageBox(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
            // The version is applied only after the config loaded without error.
            if (versionString != "")
            {
                // Example: "1.2" sets digits 1 and 2 and resets digits 3 and 4 to "*"; parts after
                // the fourth are ignored.
                string[] digits = versionString.Split('.');
                ad.VersDigit1 = digits.Length > 0 ? digits[0] : "*";
                ad.VersDigit2 = digits.Length > 1 ? digits[1] : "*";
                ad.VersDigit3 = digits.Length > 2 ? digits[2] : "*";
                ad.VersDigit4 = digits.Length > 3 ? digits[3] : "*";
            }
            return CreateAddIn(ad);
        }
    }
}
