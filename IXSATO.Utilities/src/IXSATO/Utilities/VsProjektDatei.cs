/*
 * Loads a C# project file whose XML root is VisualStudioProject with a CSHARP element into a tree
 * of XmlSerializer classes, and derives file paths from it. VonDatei puts an ISO-8859-1
 * declaration in front of the raw file bytes and deserializes the result, returning null on any
 * failure. Once DateiName is set, as VonText does after loading, the path properties join its
 * directory with the Debug or Release config's OutputPath and the assembly name plus an extension
 * chosen from OutputType. AssemblyInfoDatei returns the first included file whose path contains
 * assemblyinfo.cs. ReferenzNamen lists the names of references that carry a Project attribute.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace IXSATO.Utilities
{
    /// <summary>
    /// Visual Studio Projekt, C# Projekt
    /// </summary>
    [XmlRoot("VisualStudioProject")]
    public class VsProjektDatei : VsProjektBasis
    {
        /// <summary>
        /// Every derived property below goes through vsp and its build or files children, so a file
        /// without them loads but throws NullReferenceException when a property is read.
        /// </summary>
        [XmlElement("CSHARP")]
        public VsprjCSHARP vsp;

        [XmlIgnore]
        public string[] ReferenzNamen
        {
            get
            {
                // alle referenzierten Projekte holen
                ArrayList al = new ArrayList();
                // Only references with a Project attribute count, meaning project references
                // rather than assembly references.
                foreach (VsprjREFERENCE vsr in vsp.build.refs)
                    if (vsr.Project != null)
                        al.Add(vsr.Name);
                return (string[])al.ToArray(typeof(string));
            }
        }

        [XmlIgnore]
        public override string ErgebnisDateiDebug
        {
            get
            {
                string dir = Path.GetDirectoryName(DateiName);

                // Without a Debug configuration the output is taken from the project directory
                // itself.
                string bin = "";
                VsprjCONFIG cfg = DebugConfig;
                if (cfg != null)
                    bin = cfg.OutputPath;

                // Combines project directory, output path and assembly name with its extension,
                // e.g. dir, "bin\Debug\" and "App.exe".
                return Path.Combine(Path.Combine(dir, bin), vsp.build.settings.NameExtension);
            }
        }
        [XmlIgnore]
        public override string ErgebnisDateiRelease
        {
            get
            {
                string dir = Path.GetDirectoryName(DateiName);

                string bin = "";
                VsprjCONFIG cfg = ReleaseConfig;
                if (cfg != null)
                    bin = cfg.OutputPath;

                // For example, dir C:\p, OutputPath "bin\Release\" and AssemblyName "App" with
                // OutputType Library give C:\p\bin\Release\App.dll; a rooted OutputPath replaces
                // dir entirely, as Path.Combine does.
                return Path.Combine(Path.Combine(dir, bin), vsp.build.settings.NameExtension);
            }
        }

        /// <summary>
        /// AssemblyInfo-Datei des Projektes holen
        /// </summary>
        [XmlIgnore]
        public override string AssemblyInfoDatei
        {
            get
            {
                // Matches any included path containing assemblyinfo.cs, ignoring case; the first
                // match wins.
                foreach (VsprjFILE vf in vsp.files.inludes)
                {
                    // Only this copy is lower-cased for the comparison; the returned path keeps
                    // the original casing of RelPath.
                    string s = vf.RelPath.ToLower();
                    if (s.IndexOf("assemblyinfo.cs") >= 0)
                    {
                        // gefunden, dann den vollen Pfad in den Builder packen
                        string dir = Path.GetDirectoryName(DateiName);
                        return Path.Combine(dir, vf.RelPath);
                    }
                }

                // No match gives null, the same as the base class default.
                return null;
            }
        }

        /// <summary>
        /// Returns the first Config named Debug, so any later duplicate is ignored; returns null
        /// when none exists.
        /// </summary>
        private VsprjCONFIG DebugConfig
        {
            get
            {
                foreach (VsprjCONFIG c in vsp.build.settings.Konfigurationen)
                    if (c.Name == VsprjCONFIG.Typ.Debug)
                        return c;
                return null;
            }
        }
        /// <summary>
        /// Mirrors DebugConfig for the Release entry.
        /// </summary>
        private VsprjCONFIG ReleaseConfig
        {
            get
            {
                foreach (VsprjCONFIG c in vsp.build.settings.Konfigurationen)
                    if (c.Name == VsprjCONFIG.Typ.Release)
                        return c;
                return null;
            }
        }

        /// <summary>
        /// Returns null on any read or parse failure, with the exception swallowed.
        /// </summary>
        public static VsProjektDatei VonDatei(string datei)
        {
            MemoryStream memstream = null;
            FileStream fstream = null;
            try
            {
                // The root attribute requires a VisualStudioProject element, and any other root
                // makes deserialization throw, so null is returned.
                XmlSerializer deserializer = new XmlSerializer(typeof(VsProjektDatei));

                memstream = new MemoryStream();
                // Prepends an ISO-8859-1 declaration so the raw bytes are decoded as Latin-1.
                byte[] utf8string = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>");
                memstream.Write(utf8string, 0, utf8string.Length);

                fstream = File.OpenRead(datei);
                // The buffer is sized to the whole file, so the entire project is held in memory
                // twice, here and in memstream.
                byte[] data = new byte[fstream.Length];
                // A single Read is assumed to fill the whole buffer; the return count is not
                // checked.
                fstream.Read(data, 0, data.Length);

                // The file bytes follow the prepended declaration directly. A file that starts
                // with its own XML declaration therefore has a second one that is not at the
                // start, which is invalid XML, so loading returns null.
                memstream.Write(data, 0, data.Length);

                // Rewinds so the deserializer starts reading at the prepended declaration.
                memstream.Seek(0, System.IO.SeekOrigin.Begin);

                return (VsProjektDatei)deserializer.Deserialize(memstream);
            }
            catch (Exception ex)
            {
                // The message is read and discarded, so the cause of the failure is not reported
                // to the caller.
                ex.Message.ToString();
            }
            finally
            {
                // Both streams are closed on success and on failure; the deserialized object
                // returned from the try block no longer depends on them.
                if (fstream != null)
                    fstream.Close();

                if (memstream != null)
                    memstream.Close();
            }

            // Reached only when an exception was caught above.
            return null;
        }
    }

    /// <summary>
    /// Build-Konfiguration
    /// </summary>
    [XmlType(TypeName = "Config")]
    public class VsprjCONFIG
    {
        /// <summary>
        /// Config names other than Debug or Release fail enum deserialization and make loading
        /// return null.
        /// </summary>
        public enum Typ
        {
            Debug,
            Release
        };
        /// <summary>
        /// The attribute text must equal an enum member name exactly, for example "Debug".
        /// </summary>
        [XmlAttribute]
        public Typ Name;
        /// <summary>
        /// Boolean attributes are parsed as XML booleans, so only true, false, 1 or 0 load; any
        /// other spelling makes VonDatei return null.
        /// </summary>
        [XmlAttribute]
        public bool AllowUnsafeBlocks;
        [XmlAttribute]
        public string BaseAddress;
        [XmlAttribute]
        public bool CheckForOverflowUnderflow;
        [XmlAttribute]
        public string ConfigurationOverrideFile;
        [XmlAttribute]
        public string DefineConstants;
        [XmlAttribute]
        public string DocumentationFile;
        [XmlAttribute]
        public bool DebugSymbols;
        [XmlAttribute]
        public string FileAlignment;
        [XmlAttribute]
        public bool IncrementalBuild;
        [XmlAttribute]
        public bool NoStdLib;
        [XmlAttribute]
        public string NoWarn;
        [XmlAttribute]
        public bool Optimize;
        /// <summary>
        /// Taken relative to the project file's directory by ErgebnisDateiDebug and
        /// ErgebnisDateiRelease.
        /// </summary>
        [XmlAttribute]
        public string OutputPath;
        [XmlAttribute]
        public bool RegisterForComInterop;
        [XmlAttribute]
        public bool RemoveIntegerChecks;
        [XmlAttribute]
        public bool TreatWarningsAsErrors;
        [XmlAttribute]
        public string WarningLevel;
    }

    /// <summary>
    /// Build-Settings
    /// </summary>
    public class VsprjSETTINGS
    {
        /// <summary>
        /// An OutputType attribute with any other value fails deserialization and makes loading
        /// return null.
        /// </summary>
        public enum OutputTyp
        {
            WinExe,
            Library,
            Exe
        };

        [XmlAttribute]
        public string ApplicationIcon;
        [XmlAttribute]
        public string AssemblyKeyContainerName;
        [XmlAttribute]
        public string AssemblyName;
        [XmlAttribute]
        public string AssemblyOriginatorKeyFile;
        [XmlAttribute]
        public string DefaultClientScript;
        [XmlAttribute]
        public string DefaultHTMLPageLayout;
        [XmlAttribute]
        public string DefaultTargetSchema;
        [XmlAttribute]
        public bool DelaySign;

        /// <summary>
        /// When the attribute is absent the field keeps its default, WinExe, so Extension gives
        /// ".exe".
        /// </summary>
        [XmlAttribute]
        public OutputTyp OutputType;
        [XmlAttribute]
        public string PreBuildEvent;
        [XmlAttribute]
        public string PostBuildEvent;
        [XmlAttribute]
        public string RootNamespace;
        [XmlAttribute]
        public string RunPostBuildEvent;
        [XmlAttribute]
        public string StartupObject;

        /// <summary>
        /// alle Build-Konfigurationen
        /// </summary>
        [XmlElement("Config")]
        public VsprjCONFIG[] Konfigurationen;

        [XmlIgnore]
        public string Extension
        {
            get
            {
                // WinExe and Exe both produce ".exe".
                if (OutputType == OutputTyp.WinExe || OutputType == OutputTyp.Exe)
                    return ".exe";
                if (OutputType == OutputTyp.Library)
                    return ".dll";

                return "";
            }
        }

        [XmlIgnore]
        public string NameExtension
        {
            get
            {
                // For example, AssemblyName "Tools" with Library gives "Tools.dll"; a null
                // AssemblyName concatenates as empty, giving just ".dll".
                return AssemblyName + Extension;
            }
        }
    }


    /// <summary>
    /// Datei im Projekt
    /// </summary>
    [XmlType(TypeName = "File")]
    public class VsprjFILE
    {
        [XmlAttribute]
        public string RelPath;
        [XmlAttribute]
        public string SubType;
        [XmlAttribute]
        public string BuildAction;
        [XmlAttribute]
        public string DependentUpon;
    }


    /// <summary>
    /// alle Dateien im Projekte
    /// </summary>
    public class VsprjFILES
    {
        /// <summary>
        /// Filled from the File children of the Include element; AssemblyInfoDatei loops over it,
        /// so a project without Include throws there.
        /// </summary>
        [XmlArray(ElementName = "Include")]
        public VsprjFILE[] inludes;
    }


    /// <summary>
    /// eine Referenz
    /// </summary>
    [XmlType(TypeName = "Reference")]
    public class VsprjREFERENCE
    {
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public string AssemblyName;
        [XmlAttribute]
        public string HintPath;
        /// <summary>
        /// Only whether this attribute is present is used, by ReferenzNamen; its value is not read.
        /// </summary>
        [XmlAttribute]
        public string Project;
        [XmlAttribute]
        public string Package;
    }


    /// <summary>
    /// der Build-Block in Projektdatei, besteht aus Settings und Referenzen
    /// </summary>
    public class VsprjBUILD
    {
        [XmlElement("Settings")]
        public VsprjSETTINGS settings;
        /// <summary>
        /// Filled from the Reference children of the References element.
        /// </summary>
        [XmlArray(ElementName = "References")]
        public VsprjREFERENCE[] refs;
    }


    /// <summary>
    /// C# Projekt
    /// </summary>
    public class VsprjCSHARP
    {
        [XmlAttribute("ProjectType")]
        public string ProjectType;
        [XmlAttribute("ProductVersion")]
        public string ProductVersion;
        [XmlAttribute("SchemaVersion")]
        public string SchemaVersion;
        /// <summary>
        /// Kept as raw text; nothing in this code parses it into a Guid.
        /// </summary>
        [XmlAttribute("ProjectGuid")]
        public string ProjectGuid;

        [XmlElement("Build")]
        public VsprjBUILD build;

        [XmlElement("Files")]
        public VsprjFILES files;
    }
}
