/*
 * Declares an empty abstract base class that only derived types can construct.
 */
namespace IXSATO.VarData
{
	using IXSATO.CodeRevision;

	#region CodeRevision für diese Klasse
		[CodeRevisionAttribute("Jan Beispiel", "13.02.2004", "Neuerstellung")]
	#endregion

	public abstract class History
	{
		protected History()
		{
		}
	}
}
