namespace IXSATO.Movidrive.Utilities
{
	/// <summary>
	/// Bibliothek mit Funktionen zu den Daten einer Parameterdatei.
	/// </summary>
	public enum ParameterDateiFormat
	{
		/// <summary>
		/// Unbekannt = 0 is the default value. The later members take the implicit values 1..3, so
		/// inserting a member between them renumbers the ones after it.
		/// </summary>
		Unbekannt = 0,
		MDXDatei1,									
		MDXDatei2,										
		VarDataDatei,
	}
}
