using System;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Reflection;

namespace IXSATO.Settings
{
	/// <summary>
	/// Verwaltet einfache Programmeinstellungen als XML-Datei.
	/// </summary>
	public class Settings
	{
		const string nameTag = "Eintrag";
		const string nameRootTag = "Einträge";
		const string nameNameTag = "Name";
		const string nameWertTag = "Wert";
		const string DatumZeitFormat = "dd.MM.yyyy HH:mm.ss";

		string nameSettings;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public Settings()
			: this(Assembly.GetCallingAssembly().GetName().Name.Trim().Replace(' ', '_') + ".xml")
		{
		} // Konstruktor

		Hashtable nameWert = new Hashtable();
		Hashtable NameWert {get {return nameWert;}}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="xmlName">Dateiname der XML-Datei in der die Programminformationen gespeichert werden sollen.</param>
		public Settings(string xmlName)
		{
			nameSettings = xmlName;
			
			Laden();
		} // Konstruktor

		DateTime lastModification;
		/// <summary>
		/// Repräsentiert das Datum und den Zeitpunkt der letzten Aktualisierung.
		/// </summary>
		public DateTime LastModification
		{
			get
			{
				return lastModification;
			}
		} // LastModification

		/// <summary>
		/// Gibt die letzte Aktualisierung als String zurück.
		/// </summary>
		/// <returns>Zeichenkette LastModification.</returns>
		public override string ToString()
		{
			return LastModification.ToString();
		} // ToString

		/// <summary>
		/// Gibt einen in der Liste gespeicherten Wert zurück.
		/// </summary>
		/// <param name="name">Name of Entry.</param>
		/// <returns>Wert gespeichert in Listeneintrag name.</returns>
		public string GibWert(string name)
		{
			return GibWert(name, "");
		} // GibWert

		/// <summary>
		/// Gibt einen in der Liste gespeicherten Wert als String zurück.
		/// </summary>
		/// <param name="name">Name of Entry.</param>
		/// <param name="defaultWert">Wert wird zurückgegeben,
		/// falls kein Wert unter dem spezifizierten Name gefunden wird.</param>
		/// <returns>Wert gespeichert in Listeneintrag name. Wenn Eintrag nicht gefunden wird, wird defaultWert zurückgegeben.</returns>
		public string GibWert(string name, string defaultWert)
		{
			if(nameWert.Contains(name))
				return (string)nameWert[name];
			return defaultWert;
		} // GibWert

		/// <summary>
		/// Gibt einen Wert der Liste als int zurueck.
		/// </summary>
		/// <param name="name">Name des Eintrages.</param>
		/// <param name="defaultWert">Wert wird zurückgegeben falls kein Wert unter spezifizierten Name gefunden wird.</param>
		/// <returns>Wert gespeichert in Listeneintrag name. Wenn die Konvertierung Fehlschlaegt, wird defaultWert zurueckgegeben.</returns>
		public int GibWert(string name, int defaultWert)
		{
			// The default is routed through the string lookup, so a missing entry converts the
			// default itself back.
			string wert = GibWert(name, defaultWert.ToString());
			
			try
			{
				// Non-numeric or out-of-range text falls to the catch and returns defaultWert
				// instead of throwing.
				return Convert.ToInt32(wert);
			}
			catch
			{
				return defaultWert;
			}
		} // GibWert

		/// <summary>
		/// Überprüft, ob ein Wert in der Liste vorhanden ist.
		/// </summary>
		/// <param name="name">Name des Eintrages.</param>
		/// <returns>"true" wenn ein Eintrag unter diesem Namen existiert, sonst "false".</returns>
		public bool HatWert(string name)
		{
			return nameWert.Contains(name);
		} // HatWert

		/// <summary>
		/// Setzt einen Wert in der Liste.
		/// </summary>
		/// <param name="name">Name des Eintrages.</param>
		/// <param name="wert">Einzulesender Wert.</param>
		public void SetzeWert(string name, string wert)
		{
			if(nameWert.Contains(name))
				nameWert[name] = wert;
			else
				nameWert.Add(name, wert);
		} // SetzeWert

		/// <summary>
		/// Setzt einen Wert in der Liste.
		/// </summary>
		/// <param name="name">Name des Eintrages.</param>
		/// <param name="wert">Einzulesender Wert.</param>
		public void SetzeWert(string name, int wert)
		{
			SetzeWert(name, wert.ToString());
		} // SetzeWert

		/// <summary>
		/// Setzt einen Wert in der Liste.
		/// </summary>
		/// <param name="name">Name des Eintrages.</param>
		/// <param name="wert">Einzulesender Wert.</param>
		public void SetzeWert(string name, double wert)
		{
			SetzeWert(name, wert.ToString());
		} // SetzeWert

		/// <summary>
		/// Löscht einen Eintrag in der Liste.
		/// </summary>
		/// <param name="name">Namen des Eintrages der gelöscht soll.</param>
		public void LöscheWert(string name)
		{
			if(nameWert.Contains(name))
				nameWert.Remove(name);
		} // LöscheWert

		/// <summary>
		/// Speichert die Liste als XML-Datei im isolierten Speicher des Benutzers.
		/// </summary>
		public void Speichern()
		{
			IsolatedStorageFile isoFile = null;
			IsolatedStorageFileStream isoStream = null;
			XmlTextWriter xmlWriter = null;
			try
			{
				// Must use the same scope as Laden, otherwise values are saved to a store that is
				// never read.
				isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User | IsolatedStorageScope.Domain, null, null);
				// FileMode.Create truncates the old file, so entries removed with LöscheWert
				// disappear on disk.
				isoStream = new IsolatedStorageFileStream(nameSettings, System.IO.FileMode.Create, isoFile);
				
				// Characters outside ISO-8859-1 are written as character references by the XML
				// writer; the default name "Einträge" fits this encoding.
				xmlWriter = new XmlTextWriter(isoStream, Encoding.GetEncoding("ISO-8859-1"));
				xmlWriter.Formatting = Formatting.Indented;

				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement(nameRootTag);

				// Letzte Aktualisierung hinzufuegen
				xmlWriter.WriteStartElement("DateTime");
				// Saved in local time with DatumZeitFormat; Laden parses exactly this pattern.
				xmlWriter.WriteAttributeString("LastModification", DateTime.Now.ToString(DatumZeitFormat));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("Source");
				xmlWriter.WriteAttributeString("Company", "IXSATO");
				xmlWriter.WriteAttributeString("Generator", Assembly.GetCallingAssembly().GetName().Name);
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("FileType");
				xmlWriter.WriteAttributeString("Identification", "Version 1");
				xmlWriter.WriteAttributeString("Type", "Settings");
				xmlWriter.WriteEndElement();

				// Schleife ueber alle Elemente in der Hash-Tabelle
				foreach(DictionaryEntry eintrag in nameWert)
				{
					// Anfang Element Eintrag
					xmlWriter.WriteStartElement(nameTag);

					// Name
					xmlWriter.WriteStartElement(nameNameTag);
					xmlWriter.WriteString(eintrag.Key.ToString());
					xmlWriter.WriteEndElement();
					
					// Wert
					xmlWriter.WriteStartElement(nameWertTag);
					// Values are stored as strings, so a double written with the current culture
					// may read back differently under another culture.
					xmlWriter.WriteString(eintrag.Value.ToString());
					xmlWriter.WriteEndElement();
					
					// Element Eintrag beenden
					xmlWriter.WriteEndElement();
				} // foreach
				
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();

				xmlWriter.Flush();
			}
			finally
			{
				if(xmlWriter != null)
					xmlWriter.Close();
				if(isoStream != null)
					isoStream.Close();
				if(isoFile != null)
					isoFile.Close();
			}
		} // Speichern

		/// <summary>
		/// Laden die Programminformationen aus dem isolierten Speicher.
		/// </summary>
		void Laden()
		{
			IsolatedStorageFile isoFile = null;
			IsolatedStorageFileStream isoStream = null;
			try
			{
				isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User | IsolatedStorageScope.Domain, null, null);
				// GetFileNames takes a search pattern, so wildcard characters in nameSettings can
				// match another file; only the first match is read.
				string[] isoFileNames = isoFile.GetFileNames(nameSettings);
			
				// With no stored file the table stays empty and every GibWert call yields its
				// default.
				if(isoFileNames.Length > 0)
				{
					isoStream = new IsolatedStorageFileStream(isoFileNames[0], System.IO.FileMode.Open, isoFile);
					XmlDocument xmlDoc = new XmlDocument();
					// Without a resolver no external DTDs or entities are fetched while parsing.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(isoStream);

					// letzte Aktualisierung laden
					try
					{
						// Nehme Attribut der ersten Elementes in Unterelement DateTime wie modifiziert:
						// Beispiel:	<Einträge>
						//					<DateTime LastModification="28.07.2004 11:57.37"></DateTime>
						XmlNode node = xmlDoc.SelectSingleNode("/" + nameRootTag + "/DateTime/@LastModification");
						string datumZeit = node.Value;
						IFormatProvider provider = new CultureInfo("de-DE", true);
						// The stored format has a dot before the seconds, e.g. "28.07.2004
						// 11:57.37"; any other text leaves the time unchanged because the inner
						// catch swallows the error.
						lastModification = DateTime.ParseExact(datumZeit, DatumZeitFormat, provider, DateTimeStyles.NoCurrentDateDefault);
					}
					catch
					{
					}

					// Schleife ueber alle Elemente in der Datei
					XmlNodeList nodes = xmlDoc.SelectNodes("/" + nameRootTag + "/" + nameTag);
					foreach(XmlNode eintrag in nodes)
					{
						XmlNode xmlName = eintrag.SelectSingleNode("./" + nameNameTag);
						XmlNode xmlWert = eintrag.SelectSingleNode("./" + nameWertTag);

						// Hashtable.Add throws on a duplicate name or a null key; the outer catch
						// then ends loading, keeping the entries read so far. An entry lacking
						// Name or Wert gives a null node and also ends loading there.
						nameWert.Add(xmlName.InnerText, xmlWert.InnerText);
					} // foreach
				} // if
			}
			catch
			{
			}
			finally
			{
				if(isoStream != null)
					isoStream.Close();
				if(isoFile != null)
					isoFile.Close();
			}
		} // Laden

		/// <summary>
		/// Returns the data directory of the application for the given program type.
		/// </summary>
		/// <returns>Full path of the directory.</returns>
		public static string GetIxsatoDirectory(ProgramTypes ProgramType,
											Environment.SpecialFolder ProgramFolder,
											string ApplicationFolder,
											bool createDir)
		{
			string baseDir = Environment.GetFolderPath(ProgramFolder);

			switch(ProgramType)
			{
				case ProgramTypes.MotionStudio:
				{
					baseDir = baseDir + @"\IXSATO\MotionStudio";
					break;
				}
			}
			
			// The separator is always inserted, so an empty ApplicationFolder gives a path ending
			// in a backslash.
			string ixsatoDir = baseDir + @"\" + ApplicationFolder;

			if(createDir == true)
			{
				// CreateDirectory also creates missing parents and does nothing if the folder
				// exists.
				Directory.CreateDirectory(ixsatoDir);
			}

			return ixsatoDir;
		}
		public static string GetIxsatoDirectory(ProgramTypes ProgramType, Environment.SpecialFolder ProgramFolder, string ApplicationFolder)
		{
			// This overload always creates the folder.
			return GetIxsatoDirectory(ProgramType, ProgramFolder, ApplicationFolder, true);
		}
		public enum ProgramTypes
		{
			MotionStudio		= 0000,
		};

	} // class
} // namespace
