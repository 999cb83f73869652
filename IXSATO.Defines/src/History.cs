/*
 * An abstract class with no members besides a protected constructor, used to carry revision
 * attributes.
 */
using IXSATO.Defines;
using IXSATO.CodeRevision;

namespace IXSATO.Defines
{
	[CodeRevisionAttribute("Alex Sample","01.12.2004","Neuerstellung")]
	[CodeRevisionAttribute("Alex Sample","18.03.2005","IXSATOTreeNode hinzugefügt")]
	public abstract class History
	{	
		protected History(){}
	}
}
