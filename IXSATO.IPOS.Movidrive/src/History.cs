/*
 * Abstract class with no members whose only content is its revision attributes.
 */
namespace IXSATO.IPOS.Movidrive
{
	[IXSATO.CodeRevision.CodeRevisionAttribute("Mustermann", "10.10.2004", "Neuerstellung")]
	[IXSATO.CodeRevision.CodeRevisionAttribute("Mustermann", "03.05.2005", "Korrektur Darstellung von Hexkonstanten")]
    public abstract class History
	{
        protected History()
		{
		}
	}
}
