namespace IXSATO.CodeRevision
{
	/// <summary>
	/// Aenderungshistorie an einem Quelltextelement.
	/// </summary>
	[CodeRevisionAttribute("Mustermann", "18.11.2004", "Neuerstellung")]
	public abstract class History
	{
		/// <summary>
		/// Protected constructor prevents from instantiation.
		/// </summary>
		protected History() {}
	}
}
