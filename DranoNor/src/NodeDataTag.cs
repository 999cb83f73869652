/*
 * Manages the file list of an add-in node and installs or uninstalls those files on disk.
 * NodeDataTag holds the node's type, name, tree path and add-in path, and FileSystemTag2 adds
 * lists of files to copy, bare file names to delete and folder-structure entries. Files are
 * registered with AddAddFiles or AddDelFiles, which keep bare names unique across both lists.
 * LoadAddFilesFromFileSystem then reads contents and timestamps into memory, and InstallFileAddIn
 * writes them into the folder that Tools.GetSpecialFolder resolves from AddInPath before deleting
 * the listed names. UninstallFileAddIn removes flagged files and prunes folders that are left
 * empty. Install and uninstall steps are logged to a protocol StreamWriter, while errors when
 * adding or loading files are shown in message boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace DranoNor
{
    /// <summary>
    /// Base tag for a node. Only AddInPath lacks XmlIgnore, so XmlSerializer writes just that base
    /// field. After XML deserialization, NType, NodeName and NodePath keep the values set by the
    /// parameterless constructor.
    /// </summary>
    [Serializable]
    public class NodeDataTag
    {
        /// <summary>
        /// FileSystemTag2's path constructor picks TypMain when only one folder entry is found and
        /// TypSub when there are more.
        /// </summary>
        public enum NodeTyp { TypRoot, TypMain, TypSub };
        [System.Xml.Serialization.XmlIgnore]
        public NodeTyp      NType;
        [System.Xml.Serialization.XmlIgnore]
        public string       NodeName;
        [System.Xml.Serialization.XmlIgnore]
        public string       NodePath;
        public string AddInPath;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It starts the tag as a main node
        /// with empty strings rather than nulls.
        /// </summary>
        public NodeDataTag()
        {
            NType       = NodeTyp.TypMain;
            NodeName    = "";
            NodePath    = "";
            AddInPath   = "";
        }

        public NodeDataTag(NodeTyp nTyp, string nodeName, string nodePath, string addInPath)
        {
            NType       = nTyp;
            NodeName    = nodeName;
            NodePath    = nodePath;
            AddInPath   = addInPath;
        }
    } // Klassenende

    /// <summary>
    /// Tag for a file-system add-in node. Besides the base data it carries the files to install,
    /// the file names to delete and the folder-structure entries. Every constructor creates all
    /// three lists, so none of them is null after construction.
    /// </summary>
    [Serializable]
    public class FileSystemTag2 : NodeDataTag
    {
        /// <summary>
        /// One file to install. FullFileName is the source path, and FileName is its bare name,
        /// used both as the key for duplicate checks and as the target name. FileName, FileData,
        /// FileLoaded and the three timestamps are XmlIgnore, so after an XML round-trip they hold
        /// their initializers, such as an empty FileData.
        /// </summary>
        [Serializable]
        public class AddInFile
        {
            [System.Xml.Serialization.XmlIgnore]
            public bool FileLoaded;
            public bool Uninstall;
            public string FullFileName = "";
            [System.Xml.Serialization.XmlIgnore]
            public string FileName = "";
            [System.Xml.Serialization.XmlIgnore]
            public byte[] FileData = new byte[0];
            [System.Xml.Serialization.XmlIgnore]
            public DateTime LastWriteTime   = DateTime.MinValue;
            [System.Xml.Serialization.XmlIgnore]
            public DateTime LastAccessTime  = DateTime.MinValue;
            [System.Xml.Serialization.XmlIgnore]
            public DateTime CreationTime    = DateTime.MinValue;
            public string   Res1 = "";
            public string   Res2 = "";
            public string   Res3 = "";
            public string   Res4 = "";
            public string   Res5 = "";

            public AddInFile()
            {
            }

            /// <summary>
            /// Stores a private copy of fData, so later changes to the caller's array do not reach
            /// FileData. A null fData throws at fData.Length.
            /// </summary>
            public void NewFileData(byte[] fData)
            {
                FileData = new byte[fData.Length];
                fData.CopyTo(FileData, 0);
            }
        }

        /// <summary>
        /// Serializable folder-structure entry made of a folder text, an uninstall flag and a list
        /// of excluded file names, all written to XML.
        /// </summary>
        [Serializable]
        public class AddInFolderStructure
        {
            public bool         Uninstall;
            public string       FolderStructure = "";
            public List<string> ListFileExclude = new List<string>();

            public AddInFolderStructure()
            {
            }
        }

        /// <summary>
        /// The add and delete lists share one namespace of bare file names. AddAddFiles and
        /// AddDelFiles refuse a name already present in either list.
        /// </summary>
        public List<AddInFile>              ListAddFiles;
        public List<string>                 ListDelFiles;
        public List<AddInFolderStructure>   ListAddFolderStructures;

        public FileSystemTag2()
        {
            NType       = NodeTyp.TypMain;
            NodeName    = "";
            NodePath    = "";
            AddInPath   = "";

            ListAddFiles            = new List<AddInFile>();
            ListDelFiles            = new List<string>();
            ListAddFolderStructures = new List<AddInFolderStructure>();
        }

        public FileSystemTag2(NodeTyp nTyp, string nodeName, string nodePath, string addInPath)
        {
            NType       = nTyp;
            NodeName    = nodeName;
            NodePath    = nodePath;
            AddInPath   = addInPath;

            ListAddFiles            = new List<AddInFile>();
            ListDelFiles            = new List<string>();
            ListAddFolderStructures = new List<AddInFolderStructure>();
        }

        /// <summary>
        /// Builds the tag from an add-in path by matching the first entry of Tools.GetFolders
        /// against the known folder constants. A recognised first entry alone gives a main node
        /// named after it. With more entries the tag becomes a sub node named after the last entry,
        /// so entries {Tools.FolderTemp, "a", "b"} give TypSub named "b". An unknown first entry or
        /// an empty list yields an empty main node with AddInPath cleared.
        /// </summary>
        public FileSystemTag2(string addInPath)
        {
            bool wrongFolder = false;
            ArrayList sList = Tools.GetFolders(addInPath);
            if (sList.Count > 0)
            {
                switch (sList[0].ToString())
                {
                    // These first entries are accepted. The empty block only lets the switch reach
                    // break without setting wrongFolder.
                    case Tools.FolderMovitools:
                    case Tools.FolderMotionStudio:
                    case Tools.FolderSecos:
                    case Tools.FolderEEInit:
                    case Tools.FolderFlashLoader:
                    {

                    }
                    break;

                    // A second accepted group, handled exactly like the group above.
                    case Tools.FolderApplicationData:
                    case Tools.FolderCommonApplicationData:
                    case Tools.FolderCommonProgramFiles:
                    case Tools.FolderCookies:
                    case Tools.FolderDesktop:
                    case Tools.FolderDesktopDirectory:
                    case Tools.FolderFavorites:
                    case Tools.FolderHistory:
                    case Tools.FolderInternetCache:
                    case Tools.FolderLocalApplicationData:
                    case Tools.FolderMyComputer:
                    case Tools.FolderMyMusic:
                    case Tools.FolderMyPictures:
                    case Tools.FolderPersonal:
                    case Tools.FolderProgramFiles:
                    case Tools.FolderPrograms:
                    case Tools.FolderRecent:
                    case Tools.FolderSendTo:
                    case Tools.FolderStartMenu:
                    case Tools.FolderStartup:
                    case Tools.FolderSystem:
                    case Tools.FolderTemplates:
                    case Tools.FolderTemp:
                    {

                    }
                    break;

                    // Any other first entry marks the path as outside the known folders.
                    default:
                    {
                        wrongFolder = true;
                    }
                    break;
                }
                if (!wrongFolder)
                {
                    if (sList.Count == 1)
                    {
                        NType = NodeTyp.TypMain;
                        NodeName = sList[0].ToString();
                    }
                    else
                    {
                        NType       = NodeTyp.TypSub;
                        NodeName    = sList[sList.Count - 1].ToString();
                    }
                    AddInPath = addInPath;
                    // NodePath puts the root folder constant before the whole add-in path, so the
                    // tree path keeps every entry, not only the node name.
                    NodePath = Tools.FolderRoot + "\\" + AddInPath;
                }
                else
                {
                    NType = NodeTyp.TypMain;
                    NodeName = "";
                    NodePath = "";
                    AddInPath = "";
                }
            }
            else
            {
                NType       = NodeTyp.TypMain;
                NodeName    = "";
                NodePath    = "";
                AddInPath   = "";
            }
            // The lists are created on every branch, so even a rejected path gives an empty tag
            // whose lists can be used.
            ListAddFiles            = new List<AddInFile>();
            ListDelFiles            = new List<string>();
            ListAddFolderStructures = new List<AddInFolderStructure>();
        }

        public bool AddAddFiles(string fullFileName)
        {
            return AddAddFiles(fullFileName, false);
        }

        /// <summary>
        /// Registers a file by its full path. The bare name must be unique across both lists, so
        /// C:\a\x.dll is refused when x.dll is already listed from another folder or as a delete
        /// entry. On success the list is re-sorted with AddInFileComparer. On a clash a message box
        /// is shown and false is returned. Contents are not read here, and FileLoaded stays false.
        /// </summary>
        public bool AddAddFiles(string fullFileName, bool uninst)
        {
            bool ret = true;
            AddInFile nF = new AddInFile();
            nF.FullFileName = fullFileName;
            nF.FileName     = Path.GetFileName(fullFileName);
            nF.FileLoaded   = false;
            nF.FileData     = new byte[0];
            nF.Uninstall    = uninst;

            if ((GetIndexOfFolderAddFile(nF.FileName) == -1) &&
                (GetIndexOfFolderDelFile(nF.FileName) == -1))
            {
                ListAddFiles.Add(nF);
                ListAddFiles.Sort(new AddInFileComparer(AddInFileComparer.SortingDirection.Asending));
            }
            else
            {
                Tools.ShowMessageBox("Filename '" + nF.FileName + "' allready in use", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same uniqueness check as AddAddFiles but stores the name exactly as given. The
        /// list is re-sorted with the default string comparer after each insert.
        /// </summary>
        public bool AddDelFiles(string fileName)
        {
            bool ret = true;

            if ((GetIndexOfFolderAddFile(fileName)  == -1) &&
                (GetIndexOfFolderDelFile(fileName)  == -1))
            {
                ListDelFiles.Add(fileName);
                ListDelFiles.Sort();
            }
            else
            {
                Tools.ShowMessageBox("Filename '" + fileName + "' allready in use", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Linear search comparing FileName with C# string equality, which is ordinal and
        /// case-sensitive, so "A.dll" and "a.dll" are different names. Returns the first matching
        /// index, or -1 when there is no match or the list is null. An element that cannot be read
        /// is replaced by a placeholder and skipped.
        /// </summary>
        public int GetIndexOfFolderAddFile(string fileName)
        {
            int ret = -1;
            if (ListAddFiles != null)
            {
                AddInFile dummyO;
                AddInFile dummy = new AddInFile();
                dummy.FileName = ">Dummy<";

                for (int i = 0; i < ListAddFiles.Count; i++)
                {
                    bool gOk;
                    try
                    {
                        dummyO = ListAddFiles[i];
                        gOk = true;
                    }
                    catch
                    {
                        dummyO = dummy;
                        gOk = false;
                    }
                    if ((gOk) && (dummyO.FileName == fileName))
                    {
                        ret = i;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Case-sensitive linear search of the delete list. Returns -1 when the name is absent or
        /// the list is null.
        /// </summary>
        public int GetIndexOfFolderDelFile(string fileName)
        {
            int ret = -1;
            if (ListDelFiles != null)
            {
                for (int i = 0; i < ListDelFiles.Count; i++)
                {
                    if (ListDelFiles[i].ToString() == fileName)
                    {
                        ret = i;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes the name from the add list, or from the delete list only if it was not in the
        /// add list, and returns whether anything was removed. For names added through AddAddFiles
        /// and AddDelFiles, at most one entry can match.
        /// </summary>
        public bool DeleteFileEntryFromTag(string fileName)
        {
            int indexFAF;
            bool ret = false;

            indexFAF = GetIndexOfFolderAddFile(fileName);
            if (indexFAF != -1)
            {
                ListAddFiles.RemoveAt(indexFAF);
                ret = true;
            }

            if (!ret)
            {
                indexFAF = GetIndexOfFolderDelFile(fileName);
                if (indexFAF != -1)
                {
                    ListDelFiles.RemoveAt(indexFAF);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the contents and the creation, write and access times of each entry whose
        /// FileLoaded is false. Entries already loaded keep their FileData. FileLoaded itself is
        /// not changed here, so a second call reads those files again. The first failure shows a
        /// message box and stops the loop, leaving later entries unread and returning false.
        /// </summary>
        public bool LoadAddFilesFromFileSystem()
        {
            FileStream  fS;
            long        length;
            int         dataRead;
            bool ret = true;
            for (int i = 0; i < ListAddFiles.Count; i++)
            {
                try
                {
                    AddInFile aF = ListAddFiles[i];
                    if (!aF.FileLoaded)
                    {
                        using (fS = File.OpenRead(aF.FullFileName))
                        {
                            length = fS.Length;
                            // The buffer is sized from the stream length at open time, and bytes
                            // are read one at a time up to that length. A 0-byte file gives an
                            // empty array.
                            aF.FileData = new byte[length];
                            for (int j = 0; j < length; j++)
                            {
                                dataRead = fS.ReadByte();
                                aF.FileData[j] = (byte)dataRead;
                            }
                        }
                        
                        // Recorded so that AddFiles can stamp the same times on the installed
                        // copy.
                        aF.CreationTime     = File.GetCreationTime(aF.FullFileName);
                        aF.LastWriteTime    = File.GetLastWriteTime(aF.FullFileName);
                        aF.LastAccessTime   = File.GetLastAccessTime(aF.FullFileName);
                    }
                }
                catch (Exception e)
                {
                    Tools.ShowMessageBox(e.Message.ToString(), "error loading filedata",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Installs in two phases: first all add files, then the delete entries. The second phase
        /// runs only if the first succeeded. Both phases get bakPath, so every file overwritten or
        /// deleted is backed up there, and an empty bakPath skips backups.
        /// </summary>
        public bool InstallFileAddIn(StreamWriter protocolStream, string bakPath)
        {
            bool ret = true;
            ret = AddFiles(protocolStream, bakPath);
            if (ret)
            {
                ret = DelFiles(protocolStream, bakPath);
            }   
            return ret;
        }

        /// <summary>
        /// For each entry, resolves the target folder from AddInPath, removes any existing file of
        /// the same name via DelFile, creates the folder, writes FileData and restores the recorded
        /// timestamps. The first failure, whether from DelFile or an exception, stops the loop and
        /// returns false. Files already written stay in place.
        /// </summary>
        private bool AddFiles(StreamWriter protocolStream, string bakPath)
        {
            FileStream fS;
            bool ret = true;
            string specFolder;
            string finalFileName;
            for (int i = 0; i < ListAddFiles.Count; i++)
            {
                try
                {
                    AddInFile aF    = ListAddFiles[i];
                    specFolder      = Tools.GetSpecialFolder(AddInPath);
                    finalFileName   = specFolder + "\\" + aF.FileName;
                    // Deleting first backs up the old copy and clears a read-only flag that would
                    // otherwise make the open below throw.
                    ret = DelFile(finalFileName, bakPath, protocolStream);
                    if (!ret)
                    {
                        break;
                    }
                    // Does nothing when the folder already exists, and creates missing parent
                    // folders as well.
                    Directory.CreateDirectory(specFolder);
                    // FileMode.Create truncates or creates the file. An entry whose FileData is
                    // empty, such as one never loaded, produces an empty file.
                    using (fS = File.Open(finalFileName, FileMode.Create, FileAccess.ReadWrite))
                    {
                        for (int j = 0; j < aF.FileData.Length; j++)
                        {
                            fS.WriteByte(aF.FileData[j]);
                        }
                        fS.Flush();
                    }
                    // check additional fileparameters
                    if ((aF.CreationTime > DateTime.MinValue) && (aF.CreationTime < DateTime.MaxValue))
                    {
                        File.SetCreationTime(finalFileName, aF.CreationTime);
                    }
                    if ((aF.LastWriteTime > DateTime.MinValue) && (aF.LastWriteTime < DateTime.MaxValue))
                    {
                        File.SetLastWriteTime(finalFileName, aF.LastWriteTime);
                    }
                    if ((aF.LastAccessTime > DateTime.MinValue) && (aF.LastAccessTime < DateTime.MaxValue))
                    {
                        File.SetLastAccessTime(finalFileName, aF.LastAccessTime);
                    }
                }
                catch (Exception e)
                {
                    protocolStream.WriteLine("Internal error (AddFiles)");
                    protocolStream.WriteLine(e.Message.ToString());
                    ret = false;
                    break;
                }
                // Logged only for an entry that succeeded, because both the DelFile failure and
                // the catch leave the loop before reaching this line.
                protocolStream.WriteLine("Add file: '" + finalFileName + "'");
                protocolStream.WriteLine("");
            }
            return ret;
        }

        /// <summary>
        /// Deletes each listed name from the AddInPath folder, with backup to bakPath. A blank
        /// protocol line separates the entries, and the first failure stops the loop. A file that
        /// does not exist counts as success.
        /// </summary>
        private bool DelFiles(StreamWriter protocolStream, string bakPath)
        {
            bool ret = true;
            string delFile;
            for (int i = 0; i < ListDelFiles.Count; i++)
            {
                delFile = Tools.GetSpecialFolder(AddInPath) + "\\" + ListDelFiles[i].ToString();
                ret = DelFile(delFile, bakPath, protocolStream);
                protocolStream.WriteLine("");
                if (!ret)
                {
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes delFile if it exists, first clearing its read-only flag. When bakPath is
        /// non-empty it copies the file to bakPath under its name plus ".bak", overwriting an older
        /// backup; C:\x\a.dll with bakPath D:\b gives D:\b\a.dll.bak. A missing file is only logged
        /// and returns true. Any exception is logged and returns false.
        /// </summary>
        private bool DelFile(string delFile, string bakPath, StreamWriter protocolStream)
        {
            string finalBakFileName;
            bool ret = true;
            // file exist
            if (File.Exists(delFile))
            {
                try
                {
                    RemoveReadOnly(delFile);
                    // create backup file
                    if (bakPath != "")
                    {
                        finalBakFileName = bakPath + "\\" + Path.GetFileName(delFile) + ".bak";
                        RemoveReadOnly(finalBakFileName);
                        File.Copy(delFile, finalBakFileName, true);
                        protocolStream.WriteLine("Backup file '" + finalBakFileName + "' created");
                    }
                    // delete file
                    File.Delete(delFile);
                    protocolStream.WriteLine("File '" + delFile + "' deleted");
                }
                catch (Exception e)
                {
                    protocolStream.WriteLine("Internal error (DelFile)");
                    protocolStream.WriteLine(e.Message.ToString());
                    ret = false;
                }
            }
            // not exist
            else
            {
                protocolStream.WriteLine("File '" + delFile + "' doesn't exist, no backup file created");
            }
            return ret;
        }

        /// <summary>
        /// Overload without backup, used by uninstall. The empty bakPath disables the copy step.
        /// </summary>
        private bool DelFile(string delFile, StreamWriter protocolStream)
        {
            return DelFile(delFile, "", protocolStream);
        }

        /// <summary>
        /// Deletes the folder only if it exists and has no files or subfolders. With rekursiv it
        /// then repeats on the parent, so removing the last file in a\b\c can remove c, then b,
        /// then a. It stops at the first folder that is non-empty or missing. At a drive root,
        /// GetDirectoryName gives null, Directory.Exists is false, and the recursion ends with
        /// true. The method returns false only when a delete throws.
        /// </summary>
        private bool DeleteEmptyFolder(string folder, bool rekursiv)
        {
            bool ret = true;
            if (Directory.Exists(folder) && IsFolderEmpty(folder))
            {
                try
                {
                    Directory.Delete(folder);
                }
                catch (Exception e)
                {
                    _ = e.Message;
                    ret = false;
                }
                if (ret)
                {
                    if (rekursiv)
                    {
                        ret = DeleteEmptyFolder(Path.GetDirectoryName(folder), true);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// A folder that does not exist is reported as empty. DeleteEmptyFolder checks existence
        /// separately.
        /// </summary>
        private bool IsFolderEmpty(string folder)
        {
            if (Directory.Exists(folder))
            {
                string[] dirs = Directory.GetDirectories(folder);
                if ((dirs != null) && (dirs.Length > 0))
                {
                    return false;                    
                }
                string[] files = Directory.GetFiles(folder);
                if ((files != null) && (files.Length > 0))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// XOR runs only after the check confirms the ReadOnly bit is set, so it can only clear
        /// that bit. Missing files are ignored, which lets DelFile call this on a backup name that
        /// may not exist yet.
        /// </summary>
        private void RemoveReadOnly(string filename)
        {
            if (File.Exists(filename))
            {
                FileAttributes attrbs = File.GetAttributes(filename);
                if ((attrbs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(filename, attrbs ^ FileAttributes.ReadOnly);
                }
            }
        }

        /// <summary>
        /// Marks every entry as loaded so LoadAddFilesFromFileSystem will not read it again.
        /// </summary>
        public bool SetFilesLoaded()
        {
            bool ret = true;
            for (int i = 0; i < ListAddFiles.Count; i++)
            {
                AddInFile aF;
                try
                {
                    aF = ListAddFiles[i];
                }
                catch (Exception e)
                {
                    // The first entry that cannot be read shows a message box and stops the loop,
                    // leaving later entries unflagged.
                    ret = false;
                    Tools.ShowMessageBox(e.Message.ToString(), "Error",
                                         MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    break;
                }
                // Only the flag changes and FileData stays as it is. An entry marked this way
                // installs whatever data it already holds, possibly an empty array.
                aF.FileLoaded = true;
            }
            return ret;
        }

        /// <summary>
        /// Finds the add entry by its bare file name and sets its Uninstall flag. Returns false
        /// when the name is not in the add list, so names in the delete list cannot be flagged.
        /// </summary>
        public bool SetFilesUninstallMode(string fileName, bool uninstall)
        {
            bool ret = false;
            int fileIndex;

            fileIndex = GetIndexOfFolderAddFile(fileName);
            if (fileIndex != -1)
            {
                AddInFile aF;
                try
                {
                    aF = ListAddFiles[fileIndex];
                }
                catch
                {
                    aF = null;
                }
                if (aF != null)
                {
                    aF.Uninstall = uninstall;
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes, without backups, each add entry whose Uninstall flag is set from the AddInPath
        /// folder. After each successful delete it prunes that folder and any parents left empty. A
        /// failed delete is remembered, but the loop continues with the next entry; only an
        /// exception stops it. Returns false if any delete failed or an exception occurred.
        /// </summary>
        public bool UninstallFileAddIn(StreamWriter protocolStream)
        {
            bool allOK = true;
            bool dirDelOK = true;
            string finalFileName;
            for (int i = 0; i < ListAddFiles.Count; i++)
            {
                try
                {
                    AddInFile aF = ListAddFiles[i];
                    if (aF.Uninstall)
                    {
                        string specFolder;
                        specFolder      = Tools.GetSpecialFolder(AddInPath);
                        finalFileName   = specFolder + "\\" + aF.FileName;

                        allOK = DelFile(finalFileName, protocolStream);
                        if (!allOK)
                        {
                            dirDelOK = allOK;
                        }
                        else
                        {
                            // delete empty folders
                            DeleteEmptyFolder(specFolder, true);
                        }
                        protocolStream.WriteLine("");
                    }
                }
                catch (Exception e)
                {
                    protocolStream.WriteLine("Internal Error (UninstallFileAddIn)");
                    protocolStream.WriteLine(e.Message.ToString());
                    protocolStream.WriteLine("");
                    dirDelOK = false;
                    break;
                }
            }
            return dirDelOK;
        }

    } // Klassenende
}// Namensraumende
