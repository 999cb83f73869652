/*
 * Stores the folders the program last used for saving add-ins, opening add-ins, and picking
 * folders and files, and persists them as XML. LoadSettings deserializes a file and always returns
 * an object, falling back to the defaults. SaveSettings writes the public fields back and reports
 * success as a bool.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace DranoNor
{
	public class Settings
	{
		/// <summary>
		/// Each public field becomes one XML element. An element missing from a loaded file keeps
		/// this startup-folder default, because XmlSerializer creates the object through the
		/// parameterless constructor first.
		/// </summary>
		public string SaveAddInPath = System.Windows.Forms.Application.StartupPath;
		public string OpenAddInPath = System.Windows.Forms.Application.StartupPath;
		public string OpenFolderPath = System.Windows.Forms.Application.StartupPath;
		public string OpenFilePath = System.Windows.Forms.Application.StartupPath;

		public Settings() { }

		public Settings(string savePath, string openPath, string folderPath, string filePath)
		{
			SaveAddInPath = savePath;
			OpenAddInPath = openPath;
			OpenFolderPath = folderPath;
			OpenFilePath = filePath;
		}

		/// <summary>
		/// A missing file, an unreadable file and malformed XML all give a new default object,
		/// never null and never an exception.
		/// </summary>
		public static Settings LoadSettings(string fileName)
		{
			Settings sett = null;
			if (File.Exists(fileName))
			{
				try
				{
					using (FileStream ff = new FileStream(fileName, FileMode.Open, FileAccess.Read))
					{
						XmlSerializer xs = new XmlSerializer(typeof(Settings));
						sett = (Settings)xs.Deserialize(ff);
					}
				}
				catch
				{
					sett = null;
				}
			}
			if (sett == null)	// default settings if loading failed or file not found
			{
				sett = new Settings();
			}
			return sett;
		}

		/// <summary>
		/// Creates the target folder if it is missing. A folder that cannot be created or a failed
		/// write returns false instead of throwing.
		/// </summary>
		public static bool SaveSettings(string fileName, Settings sett)
		{
			bool functionReturnValue = true;
			try
			{
				if (!Directory.Exists(Path.GetDirectoryName(fileName)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(fileName));
				}
				using (XmlTextWriter tw = new XmlTextWriter(fileName, System.Text.Encoding.UTF8))
				{
					tw.Formatting = Formatting.Indented;
					// An empty namespace mapping stops the serializer from adding the xsi and xsd
					// namespace declarations to the root element.
					XmlQualifiedName[] ns = {
						XmlQualifiedName.Empty,
						XmlQualifiedName.Empty
					};
					XmlSerializerNamespaces xn = new XmlSerializerNamespaces(ns);

					XmlSerializer xs = new XmlSerializer(typeof(Settings));
					xs.Serialize(tw, sett, xn);
					tw.Flush();
				}
			}
			catch (Exception ex)
			{
				ex.Message.ToString();
				functionReturnValue = false;
			}
			return functionReturnValue;
		}
	}
}
