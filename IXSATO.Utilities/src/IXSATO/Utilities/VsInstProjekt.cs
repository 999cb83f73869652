using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace IXSATO.Utilities
{
    /// <summary>
    /// Visual Studio Install Projekt
    /// </summary>
    [XmlRoot("DeployProject")]
    public class VsInstProjekt : VsProjektBasis
    {
        [XmlElement]
        public string VSVersion;
        [XmlElement]
        public string ProjectType;
        [XmlElement]
        public string IsWebType;
        [XmlElement]
        public string ProjectName;
        [XmlElement]
        public string LanguageId;
        [XmlElement]
        public string CodePage;
        [XmlElement]
        public string UILanguageId;
        [XmlElement]
        public string SccProjectName;
        [XmlElement]
        public string SccLocalPath;
        [XmlElement]
        public string SccAuxPath;
        [XmlElement]
        public string SccProvider;
        [XmlArray(ElementName = "Hierarchy")]
        public Entry[] Entries;
        [XmlElement("Configurations")]
        public Configurationen Konfigs;
        [XmlElement("Deployable")]
        public Deployable Deploy;

        /// <summary>
        /// Throws if the project file had no Deployable block.
        /// </summary>
        [XmlIgnore]
        public Guid[] ProjektGuids
        {
            get
            {
                return Deploy.ProjektGuids;
            }
        }

        [XmlIgnore]
        public override string ErgebnisDateiDebug
        {
            get
            {
                //  Ziel-Dateiname
                string dir = Path.GetDirectoryName(DateiName);
                string file = Konfigs.cgfDebug.OutputFilename;
                // den Punkt mit dem Backslash entfernen
                file = file.Substring(2);
                return Path.GetFullPath(Path.Combine(dir, file));
            }
        }
        [XmlIgnore]
        public override string ErgebnisDateiRelease
        {
            get
            {
                //  Ziel-Dateiname
                string dir = Path.GetDirectoryName(DateiName);
                string file = Konfigs.cfgRelease.OutputFilename;
                // den Punkt mit dem Backslash entfernen
                file = file.Substring(2);
                return Path.GetFullPath(Path.Combine(dir, file));
            }
        }


        /// <summary>
        /// Converts the brace-structured vdproj text into XML in memory and then deserializes it
        /// with XmlSerializer.
        /// </summary>
        public static VsInstProjekt VonDatei(string datei)
        {
            StreamReader txtreader = null;
            MemoryStream memstream = null;

            // Da die vdproj-Dateien eine sehr einfache hierarchische Syntax haben
            // (die skins und bmp-Knoten sind Ausnahmen, da jedes weitere Datei 
            // auftaucht, muss die MS-Serialization-Klasse erweitert werden,
            // wozu man sehr nahe am Internal bleiben müsste (etwa wegen
            // auftretenden Overflows). Doch alleine die vorhandenen Interna könnte
            // aktuell sein und dann einen Absturz verursachen. 

            // Aufgrund dieser hierarchischer einfachen Syntax ist daher eine explizite
            // Analyse möglich, mit dessen Ergebnis die Felder der Klasse ergänzt und
            // somit die Brücke zum XML und vom XML erstellt werden

            // Folgender Algorithmus ist erforderlich:

            // Da strukturiert gearbeitet werden muss, hilft es, die öffnen und schließen geschweiften
            // Klammern auf die Standard-XML-Syntax mit < und > umzuwandeln
            // das erleichtere es, eine sich ändernde Tabulation hinzu zufügen

            // da die Zuweisungen in erster Linie auf '=' deuten, kann die Syntax folgende Form annehmen

            // ^'{'$
            // ^'}'$
            // ^'"'[\s\S]*'"'='"'[\s\S]*'"'$
            // ^'"'[^\s=]+'"'$

            // es entstehen folgende Fallunterscheidungen:
            // Zeile muss mit Quotings anfangen
            // Zeile muss mit Quotings im Format "...." = "..." anfangen
            // Zeile muss mit Quotings im Format "...." aufweisen
            // Zeile muss mit öffnender geschweifter Klammer beginnen
            // Zeile muss mit schließender geschweifter Klammer beginnen
            // fertig

            // Besonderheiten sind die Wertezuweisung "InstallMessages" und "bmp"
            // Diese Werte sind in eigene Tags der MsmMerge-Funktionen zu stecken,
            // die au GUID-Nummer in der DeployProject gemappt werden müssen
            try
            {
                // jede geschweifte Klammer steht auf einer eigenen Zeile
                Regex regex_start = new Regex(@"^[\s]*{[\s]*$", RegexOptions.IgnoreCase);
                // Brace lines must stand alone apart from whitespace; braces sharing a line with
                // other text are not recognised.
                Regex regex_end = new Regex(@"^[\s]*}[\s]*$", RegexOptions.IgnoreCase);

                // nach dem Schlüssel/Wert Paar dürfen kann ein Semikolon stehen
                Regex regex_key_value = new Regex("^[\\s]*\"(?<KEY>[\\s\\S]*)\"[\\s]*=[\\s]*\"(?<WERT>[\\s\\S]*)\"", RegexOptions.IgnoreCase);

                // es dürfen leere Hierarchie-Namen vorkommen
                // also die Formulierung [^\s=]+ geht nicht, dafür "aber einer beliebige Nenge von nicht leeren Zeichen"
                Regex regex_tag = new Regex("^[\\s]*\"(?<TAG>[\\s\\S]+)\"[\\s]*$", RegexOptions.IgnoreCase);

                memstream = new MemoryStream();
                // The body is written as UTF-8 below, and the declaration says so.
                byte[] utf8string = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                memstream.Write(utf8string, 0, utf8string.Length);

                txtreader = File.OpenText(datei);
                string line;
                // Holds the most recent bare name until its opening brace turns it into an
                // element.
                string tag = "";
                int tabs = 0;
                string merge = "";
                bool writemerge = false;
                // Open element names are stacked so each closing brace emits the matching end tag.
                Stack tags = new Stack();
                while ((line = txtreader.ReadLine()) != null)
                {
                    bool push = false;
                    string xmlstr = "";
                    if (regex_start.IsMatch(line))
                    {
                        // An opening brace without a preceding name line cannot become an element.
                        if (tag == "")
                            throw new Exception("Syntaxfehler");
                        xmlstr = "<" + tag + ">";
                        tags.Push(tag);
                        push = true;
                        tag = "";

                        // insert Guid of Merge-Projekt
                        writemerge = true;
                    }
                    else if (regex_end.IsMatch(line))
                    {
                        // A closing brace with nothing open makes Pop throw
                        // InvalidOperationException.
                        string check = (string)tags.Pop();
                        xmlstr = "</" + check + ">";
                        // Indent shrinks before writing, so the end tag lines up with its start
                        // tag.
                        tabs--;
                    }
                    else if (regex_key_value.IsMatch(line))
                    {
                        Match match = regex_key_value.Match(line);
                        if (!match.Groups["KEY"].Success || !match.Groups["WERT"].Success)
                            throw new Exception("Syntaxfehler");
                        string wert = match.Groups["WERT"].Value;
                        // Quotes are stripped rather than escaped, so any embedded quote is lost
                        // from the value.
                        wert = wert.Replace("\"", "");    // Kein Anführungszeichen bei String in XML erlaubt!

                        // Ampersand must be escaped first, or the entities added next would be
                        // escaped twice.
                        wert = wert.Replace("&", "&amp;");
                        wert = wert.Replace("<", "&lt;");
                        wert = wert.Replace(">", "&gt;");
                        // Key text becomes an element name unchanged, so keys that are not valid
                        // XML names break deserialization.
                        xmlstr = "<" + match.Groups["KEY"].Value + ">" + wert + "</" + match.Groups["KEY"].Value+ ">";
                    }
                    else if (regex_tag.IsMatch(line))
                    {
                        Match match = regex_tag.Match(line);
                        if (!match.Groups["TAG"].Success)
                            throw new Exception("Syntaxfehler");
                        tag = match.Groups["TAG"].Value;
                        // Children of ProjectOutput are renamed to Projekt so they map to the
                        // Projekt array, and their original name is kept as a GUID element.
                        if ((tags.Count > 0) && ((string)tags.Peek() == "ProjectOutput"))
                        {
                            merge = "<GUID>" + tag + "</GUID>" + Environment.NewLine;
                            tag = "Projekt";
                        }

                        // Tabs dürfen keine Sonderzeichen sein, daher einen Präfix angeben
                        // wichtig, falls tatsächlich einmal während des Import eine bestehende
                        // vdproj-Datei offen ist, registriert Installer die bestehende vdproj-Datei 
                        // in JIT und VisualStudio bekommt OleInitialize-Exception
                        if (tag.IndexOf("{") >= 0)
                            tag = "GUID" + tag.Substring(1, 8);
                    }

                    // Lines matching none of the patterns produce an empty line and are otherwise
                    // ignored.
                    byte[] utf8data = System.Text.Encoding.UTF8.GetBytes(new string(' ', tabs * 2) + xmlstr + Environment.NewLine);
                    memstream.Write(utf8data, 0, utf8data.Length);

                    // Indent grows after the start tag, so children are indented one level deeper.
                    if (push)
                        tabs++;

                    if (writemerge)
                    {
                        // The pending GUID element is written as the first child of the newly
                        // opened element.
                        byte[] utf8data2 = System.Text.Encoding.UTF8.GetBytes(new string(' ', tabs * 2) + merge);
                        memstream.Write(utf8data2, 0, utf8data2.Length);
                        merge = "";
                        writemerge = false;
                    }
                }

                XmlSerializer deserializer = new XmlSerializer(typeof(VsInstProjekt));
                // Rewinds so the serializer reads from the XML declaration.
                memstream.Seek(0, System.IO.SeekOrigin.Begin);
                return (VsInstProjekt)deserializer.Deserialize(memstream);
            }
            finally
            {
                // The reader is closed here; parse errors propagate to the caller instead of being
                // caught.
                if (txtreader != null)
                    txtreader.Close();
            }
        }
    }
    #region Classes

    /// <summary>
    /// Entry Object
    /// </summary>
    [XmlType(TypeName = "Entry")]
    public class Entry
    {
        [XmlElement]
        public string MsmKey;
        [XmlElement]
        public string OwnerKey;
        [XmlElement]
        public string MsmSig;
    }

    /// <summary>
    /// Beinhaltet alle Konfigurationen
    /// </summary>
    public class Configurationen
    {
        /// <summary>
        /// Konfiguration Debug
        /// </summary>
        [XmlElement("Debug")]
        public KonfDebug cgfDebug;
        /// <summary>
        /// Konfiguration Release
        /// </summary>
        [XmlElement("Release")]
        public KonRelease cfgRelease;
    }

    /// <summary>
    /// Konfiguration Debug
    /// </summary>
    public class KonfDebug
    {
        public string DisplayName;
        public string IsDebugOnly;
        public string IsReleaseOnly;
        public string OutputFilename;
        public string PackageFilesAs;
        public string PackageFileSize;
        public string CabType;
        public string Compression;
        public string SignOutput;
        public string CertificateFile;
        public string PrivateKeyFile;
        public string TimeStampServer;
        public string InstallerBootstrapper;
    }

    /// <summary>
    /// Konfiguration Release
    /// </summary>
    public class KonRelease
    {
        public string DisplayName;
        public string IsDebugOnly;
        public string IsReleaseOnly;
        public string OutputFilename;
        public string PackageFilesAs;
        public string PackageFileSize;
        public string CabType;
        public string Compression;
        public string SignOutput;
        public string CertificateFile;
        public string PrivateKeyFile;
        public string TimeStampServer;
        public string InstallerBootstrapper;
    }

    /// <summary>
    /// Deployable Klasse
    /// </summary>
    public class Deployable
    {
        [XmlElement("Product")]
        public Product Produkt;
        [XmlArray("ProjectOutput")]
        public Projekt[] ProjektAusgabe;

        /// <summary>
        /// Throws if ProjectAusgabe is null, or if any entry's GUID text is empty or malformed.
        /// </summary>
        public Guid[] ProjektGuids
        {
            get
            {
                ArrayList al = new ArrayList();
                foreach (Projekt p in ProjektAusgabe)
                    al.Add(new Guid(p.ProjektGuid));
                return (Guid[])al.ToArray(typeof(Guid));
            }
        }
    }

    /// <summary>
    /// Product Klasse
    /// </summary>
    public class Product
    {
        public string Name;
        public string ProductName;
        public string ProductCode;
        public string PackageCode;
        public string UpgradeCode;
        public string RestartWWWService;
        public string RemovePreviousVersions;
        public string DetectNewerInstalledVersion;
        public string ProductVersion;
        public string Manufacturer;
        public string ARPHELPTELEPHONE;
        public string ARPHELPLINK;
        public string Title;
        public string Subject;
        public string ARPCONTACT;
        public string Keywords;
        public string ARPCOMMENTS;
        public string ARPURLINFOABOUT;
        /// <summary>
        /// Icon bei Arbeit mit Add or Remove Programs
        /// </summary>
        public string ARPPRODUCTICON;
        /// <summary>
        /// Index des Icons bei Arbeit mit Add or Remove Programs
        /// </summary>
        public string ARPIconIndex;
        public string SearchPath;
        public string UseSystemSearchPath;
    }

    /// <summary>
    /// Projekt Klasse
    /// </summary>
    [XmlType(TypeName = "Projekt")]
    public class Projekt
    {
        public string GUID;
        public string SourcePath;
        public string TargetName;
        public string Tag;
        public string Folder;
        public string Condition;
        public string Transitive;
        public string Vital;
        public string ReadOnly;
        public string Hidden;
        public string System;
        public string Permanent;
        public string SharedLegacy;
        public string PackageAs;
        public string Register;
        public string Exclude;
        public string IsDependency;
        public string IsolateTo;
        public string ProjectOutputGroupRegister;
        public string OutputConfiguration;
        public string OutputGroupCanonicalName;
        public string OutputProjectGuid;
        public string ShowKeyOutput;

        /// <summary>
        /// liest die Guid des Projektes aus
        /// </summary>
        [XmlIgnore]
        public string ProjektGuid
        {
            get
            {
                // Picks the text inside braces after the "8:" prefix, e.g. "8:{1234...}" gives
                // "1234...".
                Regex regex = new Regex("8:{(?<GUID>[\\s\\S]+)}", RegexOptions.IgnoreCase);
                Match match = regex.Match(OutputProjectGuid);
                if (match.Success && match.Groups["GUID"].Success)
                    return match.Groups["GUID"].Value;
                // Empty when nothing matches.
                return "";
            }
        }
    }
    #endregion
}
