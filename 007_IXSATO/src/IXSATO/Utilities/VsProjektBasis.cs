using System;
using System.Xml.Serialization;

namespace IXSATO.Utilities
{
    /// <summary>
    /// Basisklasse für .vdproj und .csproj
    /// </summary>
    public class VsProjektBasis
    {
        /// <summary>
        /// These fields are filled in by the caller and are not part of the project XML.
        /// </summary>
        [XmlIgnore]
        public string Name;
        [XmlIgnore]
        public string Datei;
        [XmlIgnore]
        public Guid Guid;
        [XmlIgnore]
        public string DateiName = "";
        /// <summary>
        /// Defaults return null; derived project types override them with paths built from their
        /// own data.
        /// </summary>
        public virtual string AssemblyInfoDatei
        { get { return null; } }
        public virtual string ErgebnisDateiRelease
        { get { return null; } }
        public virtual string ErgebnisDateiDebug
        { get { return null; } }
    }
}
