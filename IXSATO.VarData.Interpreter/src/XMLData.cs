using System;
using System.Collections;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Inhalt einer geöffneten VarData-Datei: die Blöcke, alle Bytes der Datei und ihr Name.
	/// </summary>
	public class XMLData
	{
		public XMLDataFileContent FileContent = new XMLDataFileContent();
		/// <summary>
		/// Alle Bytes der Datei (int), für die Hex-Ansicht.
		/// </summary>
		public ArrayList HexFile = new ArrayList();
		public XMLDataFileIdent FileIdent = new XMLDataFileIdent();
	}

	public class XMLDataFileIdent
	{
		/// <summary>
		/// Pfad der gelesenen Datei oder "ONLINE" für Daten vom Gerät.
		/// </summary>
		public string OriginalFileName = "";
	}
}
