/*
 * Shared static helpers for the add-in editor: names for folder tags and registry roots, path
 * expansion, file and attribute helpers, and a message box wrapper that can be silenced.
 * GetSpecialFolder replaces each "<Tag>" in a path through GetSpecialPathFromID. That method maps
 * known tags to Environment special folders or the temp path, and maps product tags and any other
 * tag to a folder registered under the App Paths key through GetPathFromRegisteredExe. File
 * helpers return "" or false instead of throwing. ShowMessageBoxOption is static state shared by
 * every ShowMessageBox call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DranoNor
{
	public class Tools
	{
		public const string FolderRoot = "Target file system";
		public const string FolderMovitools = "<Movitools>";
		public const string FolderMotionStudio = "<MotionStudio>";
		public const string FolderSecos = "<Secos>";
		public const string FolderEEInit = "<EEInit>";
		public const string FolderFlashLoader = "<FlashLoader>";

		/// <summary>
		/// The product folder tags. Each tag resolves through the App Paths entry of the matching
		/// executable constant below.
		/// </summary>
		public static string[] IxsatoFolders =
			new string[] {FolderMovitools,FolderMotionStudio,FolderSecos,FolderEEInit,FolderFlashLoader};

		public const string MovitoolsExe = "mtmanagr.exe";
		public const string MotionStudioExe = "IXSATOManager.exe";
		public const string SecosExe = "Secos.exe";
        public const string EEInitExe = "EEinit.exe";
		public const string FlashLoaderExe = "LoaderFlash.exe";

        public const string FolderApplicationData = "<ApplicationData>";
		public const string FolderCommonApplicationData = "<CommonApplicationData>";
		public const string FolderCommonProgramFiles = "<CommonProgramFiles>";
		public const string FolderCookies = "<Cookies>";
		public const string FolderDesktop = "<Desktop>";
		public const string FolderDesktopDirectory = "<DesktopDirectory>";
		public const string FolderFavorites = "<Favorites>";
		public const string FolderHistory = "<History>";
		public const string FolderInternetCache = "<InternetCache>";
		public const string FolderLocalApplicationData = "<LocalApplicationData>";
		public const string FolderMyComputer = "<MyComputer>";
		public const string FolderMyMusic = "<MyMusic>";
		public const string FolderMyPictures = "<MyPictures>";
		public const string FolderPersonal = "<Personal>";
		public const string FolderProgramFiles = "<ProgramFiles>";
		public const string FolderPrograms = "<Programs>";
		public const string FolderRecent = "<Recent>";
		public const string FolderSendTo = "<SendTo>";
		public const string FolderStartMenu = "<StartMenu>";
		public const string FolderStartup = "<Startup>";
		public const string FolderSystem = "<System>";
		public const string FolderTemplates = "<Templates>";
		public const string FolderTemp = "<Temp>";

		/// <summary>
		/// Holds only part of the Folder* tags; Cookies, History, MyMusic, Templates and others are
		/// left out of this list but still resolve in GetSpecialPathFromID.
		/// </summary>
		public static string[] CommonFolders =
			new string[]
		{
			FolderApplicationData,
			FolderCommonApplicationData,
			FolderCommonProgramFiles,
			FolderDesktop,
			FolderLocalApplicationData,
			FolderMyComputer,
			FolderPersonal,
			FolderProgramFiles,
			FolderPrograms,
			FolderSendTo,
			FolderStartMenu,
			FolderSystem,
			FolderTemp
		};

		public const string RegistryRoot = "Target registry";
		public const string RegistryClassesRoot = @"HKEY_CLASSES_ROOT";
		public const string RegistryCurrentUser = @"HKEY_CURRENT_USER";
		public const string RegistryLocalMachine = @"HKEY_LOCAL_MACHINE";
		public const string RegistryUseres = @"HKEY_USERS";

		/// <summary>
		/// The same key that GetPathFromRegisteredExe opens below HKEY_LOCAL_MACHINE; registry key
		/// names are not case-sensitive, so the different spelling there names the same key.
		/// </summary>
		public const string AppPathKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths";
		public const string IxsatoKey = @"HKEY_CURRENT_USER\Software\IXSATO";

		public static string[] CommonRegKeys =
			new string[]
		{
			RegistryClassesRoot,
			RegistryCurrentUser,
			RegistryLocalMachine,
			RegistryUseres
		};

		/// <summary>
		/// The registry value type names for binary, DWORD and string values.
		/// </summary>
		public const string TypeStrBinary = "REG_BINARY";
		public const string TypeStrDword = "REG_DWORD";
		public const string TypeStrString = "REG_SZ";

		public static string GetSpecialFolder(string path)
		{
			return GetSpecialFolder(path, true);
		}
		/// <summary>
		/// Resolves tags from left to right by recursing on the text after each '&gt;'. Example
		/// with expandAllways false on "&lt;Temp&gt;\x\&lt;Foo&gt;\y": "&lt;Temp&gt;" becomes the
		/// temp path without its trailing backslash, then "\x\&lt;Foo&gt;\y" recurses. If "Foo" has
		/// no App Paths entry, "&lt;Foo&gt;" is kept, and "\y" is returned unchanged, giving
		/// "&lt;temp&gt;\x\&lt;Foo&gt;\y". With expandAllways true, the unresolved tag is dropped,
		/// giving "&lt;temp&gt;\x\\y".
		/// </summary>
		public static string GetSpecialFolder(string path, bool expandAllways)
		{
			int start = path.IndexOf('<');
			int end = path.IndexOf('>');
			// Only the first '<' and the first '>' are looked at, so a path such as "a>b<c>" is
			// returned unchanged even though it contains a complete tag later on.
			if (start == -1 || end == -1 || (start >= 0 && end >= 0 && start > end))
				return path;
			//expand the special folder path:
			string specialFolder = path.Substring(start, end - start + 1);
			string specialPathFromID = GetSpecialPathFromID(specialFolder);
			if (!expandAllways && specialPathFromID == "")
				specialPathFromID = specialFolder;
			//pre + post path 
			string pre_specialFolderPath = path.Substring(0, start);
			pre_specialFolderPath = pre_specialFolderPath + specialPathFromID;
			if (end < path.Length + 1)
			{
				string retPath = GetSpecialFolder(path.Substring(end + 1), expandAllways);
				pre_specialFolderPath = pre_specialFolderPath + retPath;
			}
			return pre_specialFolderPath;
		}
		
		/// <summary>
		/// ShowAll shows every box, ShowErrors shows only boxes with the Error icon, and
		/// ShowNothing shows none. Suppressed calls return DialogResult.OK.
		/// </summary>
		public enum ShowMsgOpt :int {ShowAll, ShowErrors, ShowNothing}
		public static ShowMsgOpt ShowMessageBoxOption = ShowMsgOpt.ShowAll;

		/// <summary>
		/// Expects the tag with its angle brackets. Unknown tags have the brackets removed and are
		/// looked up as an App Paths entry, so "&lt;foo.exe&gt;" resolves to the folder registered
		/// for foo.exe, or "" if there is none.
		/// </summary>
		public static string GetSpecialPathFromID(string pathID)
		{
			string path = "";
			switch (pathID)
			{
				case FolderMovitools:
					path = GetApplicationMainPath(MovitoolsExe);
					break;
				case FolderMotionStudio:
					path = GetApplicationMainPath(MotionStudioExe);
					break;
				case FolderSecos:
					path = GetApplicationMainPath(SecosExe);
					break;
				case FolderEEInit:
					path = GetApplicationMainPath(EEInitExe);
					break;
				case FolderFlashLoader:
					path = GetApplicationMainPath(FlashLoaderExe);
					break;
				case FolderApplicationData:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
					break;
				case FolderCommonApplicationData:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
					break;
				case FolderCommonProgramFiles:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
					break;
				case FolderCookies:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Cookies);
					break;
				case FolderDesktop:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
					break;
				case FolderDesktopDirectory:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
					break;
				case FolderFavorites:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Favorites);
					break;
				case FolderHistory:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.History);
					break;
				case FolderInternetCache:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache);
					break;
				case FolderLocalApplicationData:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
					break;
				case FolderMyComputer:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyComputer);
					break;
				case FolderMyMusic:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic);
					break;
				case FolderMyPictures:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
					break;
				case FolderPersonal:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
					break;
				case FolderProgramFiles:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
					break;
				case FolderPrograms:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Programs);
					break;
				case FolderRecent:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Recent);
					break;
				case FolderSendTo:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.SendTo);
					break;
				case FolderStartMenu:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.StartMenu);
					break;
				case FolderStartup:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup);
					break;
				case FolderSystem:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
					break;
				case FolderTemplates:
					path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Templates);
					break;
				case FolderTemp:
					path = Path.GetTempPath();
					break;
				default:
					if (pathID.StartsWith("<"))
					{
						pathID = pathID.Substring(1);
					}
					if (pathID.EndsWith(">"))
					{
						pathID = pathID.Substring(0, pathID.Length - 1);
					}
					path = GetPathFromRegisteredExe(pathID);
					break;
			}
			// Removing trailing blanks and backslashes lets GetSpecialFolder join the result with
			// a following "\..." using a single separator.
			path = path.TrimEnd();
			path = path.TrimEnd('\\');
			return path;
		}

		/// <summary>
		/// For the Movitools executable only, a registered folder ending in "\bin" (in any letter
		/// case) is cut back to its parent: "C:\X\bin" becomes "C:\X".
		/// </summary>
		public static string GetApplicationMainPath(string myExe)
		{
			string myExePath = GetPathFromRegisteredExe(myExe);
			if ( myExePath != null && myExePath != "" &&
				myExe == MovitoolsExe && myExePath.ToLower().EndsWith(@"\bin"))
			{
				myExePath = myExePath.Substring(0, myExePath.Length - 4);
			}
			return myExePath;
		}

		/// <summary>
		/// Reads the default value of HKLM\...\App Paths\&lt;myExe&gt; and returns its folder part,
		/// so "C:\P\a.exe" gives "C:\P". A missing key, an empty value, a value that is not a
		/// string (the cast throws) and any other exception all give "".
		/// </summary>
		public static string GetPathFromRegisteredExe(string myExe)
		{
			string appPath = "";
			string winFolder = null;
			try
			{
				using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(
					@"SOFTWARE\MICROSOFT\WINDOWS\CURRENTVERSION\APP PATHS\" + myExe))
				{
					if (rk != null)
						winFolder = (string)rk.GetValue("");
					if (rk == null || winFolder == null || winFolder == "")
						appPath = "";
					else
						appPath = Path.GetDirectoryName(winFolder);
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				appPath = "";
			}
			return appPath;
		}

		/// <summary>
		/// Splits a backslash path into its segments after normalising it. Example: "\a\\\b\ "
		/// collapses to "\a\b\ ", is trimmed to "a\b" and yields ["a", "b"]. An empty string yields
		/// an empty list, and a null path throws at the first Replace.
		/// </summary>
		public static ArrayList GetFolders(string fullPath)
		{
			// collect all folders of a path in a list
			ArrayList sPath = new ArrayList();
			if (fullPath != "")
			{
				// struktur reinigen: "xyz\\\\zyx" = "xyz\\zyx" = "xyz\zyx" 
				// "***zyx***\abc" = "zyx\abc"
				bool check = false;
				int startIndex = 0;
				while (check == false)
				{
					// One Replace pass turns "\\\\" into "\\", so the loop repeats until the
					// string stops changing and every run of backslashes becomes a single one.
					string tmpPath = fullPath.Replace(@"\\", @"\");
					if (tmpPath == fullPath)
						check = true;
					fullPath = tmpPath;
				}
				fullPath = fullPath.TrimStart();
				fullPath = fullPath.TrimStart(@"\".ToCharArray());
				fullPath = fullPath.TrimEnd();
				fullPath = fullPath.TrimEnd(@"\".ToCharArray());
				startIndex = fullPath.IndexOf(@"\");
				// After the trims, the string cannot start with a backslash. The loop peels off
				// one segment per pass, and the remaining text is added as the last segment.
				while (startIndex != -1 && startIndex != 0)
				{
					sPath.Add(fullPath.Substring(0, startIndex));
					fullPath = fullPath.Substring(startIndex + 1);
					startIndex = fullPath.IndexOf(@"\");
				}
				sPath.Add(fullPath);
			}
			return sPath;
		}

		/// <summary>
		/// Produces lowercase two-digit hex values separated by single spaces: {0x0A, 0xFF} gives
		/// "0a ff". A null or empty array gives "".
		/// </summary>
		public static string GetHexString(byte[] byteArray)
		{
			string text = "";
			if (byteArray != null)
			{
				for (int index = 0; index < byteArray.Length; index++)
				{
					text += " " + byteArray[index].ToString("x2");
				}
				text = text.TrimStart();
			}
			return text;
		}

		public static bool RemoveReadOnly(string filename)
		{
			bool returnValue = true;
			try
			{
				if (File.Exists(filename))
				{
					FileAttributes attributes = File.GetAttributes(filename);
					if ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						// XOR flips the ReadOnly bit. It is applied only when the bit is set, so
						// here it always clears the bit and leaves the other attributes as they
						// are.
						File.SetAttributes(filename, attributes ^ FileAttributes.ReadOnly);
					}
				}
				else
				{
					returnValue = false;
				}
			}
			catch
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Counts the process environment entries whose name equals "PATH" in any letter case. For
		/// each entry after the first, it sets the process-level PATH variable to empty; with one
		/// entry or none, nothing changes.
		/// </summary>
		public static void WorkaroundPathProblemEnvironmentvariables()
		{//read environment variables
			int pathsCnt = 0;
			IDictionary myDict = Environment.GetEnvironmentVariables();
			foreach (System.Collections.DictionaryEntry de in myDict)
			{
				//unwanted entries from pathenv
				if (de.Key.ToString().ToUpper() == "PATH")
				{
					pathsCnt++;
				}
			}
			//remove unwanted entries from pathenv
			for (int i = 1; i < pathsCnt; i++)
			{
				Environment.SetEnvironmentVariable("PATH", String.Empty);
			}
		}
		/// <summary>
		/// An empty name, a null name (File.Exists gives false), a missing file or a read error all
		/// give "".
		/// </summary>
		public static string GetFileContent(string filename)
		{
			string fileText = "";
			if (filename != "")
			{
				if (File.Exists(filename))
				{
					try
					{
						fileText = File.ReadAllText(filename);
					}
					catch (Exception ex)
					{
						string s = ex.Message;
						fileText = "";
					}
				}
			}
			return fileText;
		}

		/// <summary>
		/// Creates the folder if needed and overwrites any existing file. Returns false on an empty
		/// name, a folder that cannot be created or a write error.
		/// </summary>
		public static bool SetFileContent(string filename, string content)
		{
			bool functionReturnValue = true;
			if (filename == "")
				return false;
			try
			{
				if (!Directory.Exists(Path.GetDirectoryName(filename)))
				{
					DirectoryInfo di = Directory.CreateDirectory(Path.GetDirectoryName(filename));
					if (di == null)
						return false;
				}
				File.WriteAllText(filename, content);
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				functionReturnValue = false;
			}
			return functionReturnValue;
		}

		public static DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons msgButtons, MessageBoxIcon msgIcon, MessageBoxDefaultButton msgDefButton, MessageBoxOptions msgOpts)
		{
			DialogResult functionReturnValue = DialogResult.OK;
			// && binds tighter than ||, so this reads as ShowAll, or ShowErrors together with the
			// Error icon.
			if ((ShowMessageBoxOption == ShowMsgOpt.ShowAll) ||
				(ShowMessageBoxOption == ShowMsgOpt.ShowErrors) && (msgIcon == MessageBoxIcon.Error))
			{
				functionReturnValue = MessageBox.Show(owner, text, caption, msgButtons, msgIcon, msgDefButton, msgOpts);
			}
			return functionReturnValue;
		}

		public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons msgButtons, MessageBoxIcon msgIcon, MessageBoxDefaultButton msgDefButton, MessageBoxOptions msgOpts)
		{
			return ShowMessageBox(null, text, caption, msgButtons, msgIcon, msgDefButton, msgOpts);
		}
		/// <summary>
		/// The shorter overloads pass a null owner and no MessageBoxOptions (0), and the shortest
		/// also picks Button1 as the default button.
		/// </summary>
		public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons msgButtons, MessageBoxIcon msgIcon, MessageBoxDefaultButton msgDefButton)
		{
			return ShowMessageBox(null, text, caption, msgButtons, msgIcon, msgDefButton, 0);
		}
		public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons msgButtons, MessageBoxIcon msgIcon)
		{
			return ShowMessageBox(null, text, caption, msgButtons, msgIcon, MessageBoxDefaultButton.Button1, 0);
		}
	}
} // end of root namespace declaration
