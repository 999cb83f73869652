/*
 * Holds the data shared by projects listed in a solution and builds them from one project block of
 * the solution file. VonText takes the block's Project line apart, chooses a loader from the
 * project file's extension, and then stores name, relative path, GUID and full path on the loaded
 * object. The three output properties return null here; VsInstProjekt overrides the two
 * result-file ones.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace IXSATO.Utilities
{
    /// <summary>
    /// Basisklasse für .vdproj und .csproj
    /// </summary>
    public class VsProjektBasis
    {
        [XmlIgnore]
        public string Name;
        [XmlIgnore]
        public string Datei;
        [XmlIgnore]
        public Guid Guid;
        [XmlIgnore]
        public string DateiName = "";
        public virtual string AssemblyInfoDatei
        { get { return null; } }
        public virtual string ErgebnisDateiRelease
        { get { return null; } }
        public virtual string ErgebnisDateiDebug
        { get { return null; } }

        /// <summary>
        /// Liest einen Block Project("{Typ}") = "Name", "rel\pfad.ext", "{GUID}" ... EndProject
        /// einer .sln-Datei. Gibt ein C#- oder Setup-Projekt zurück, null für jeden anderen Block.
        /// </summary>
        /// <param name="projText">Der Projektblock.</param>
        /// <param name="pfad">Verzeichnis der Solution-Datei.</param>
        public static VsProjektBasis VonText(string projText, string pfad)
        {
            // The regex captures three groups: group 1 is the display name, group 2 is the path
            // relative to pfad, and group 3 is the GUID without braces. The type GUID must match
            // but is not kept. The pattern is anchored without Multiline, so the Project line must
            // open the text.
            Match m = Regex.Match(projText, "^Project\\(\"\\{[^}]*\\}\"\\)\\s*=\\s*\"([^\"]*)\"\\s*,\\s*\"([^\"]*)\"\\s*,\\s*\"\\{([^}]*)\\}\"");
            if (!m.Success)
                return null;

            string datei = m.Groups[2].Value;
            string dateiName = Path.Combine(pfad, datei);
            VsProjektBasis vsp;
            // ToLower lets ".VDPROJ" and ".vdproj" both match.
            switch (Path.GetExtension(datei).ToLower())
            {
                case ".csproj":
                    vsp = VsProjektDatei.VonDatei(dateiName);
                    break;
                case ".vdproj":
                    vsp = VsInstProjekt.VonDatei(dateiName);
                    break;
                default:
                    return null;
            }
            if (vsp == null)
                return null;

            vsp.Name = m.Groups[1].Value;
            vsp.Datei = datei;
            vsp.Guid = new Guid(m.Groups[3].Value);
            // DateiName is set only after loading, and the result-file paths of VsInstProjekt take
            // their directory from it, so they work only on objects returned here.
            vsp.DateiName = dateiName;
            return vsp;
        }
    }
}
