namespace IXSATO.CodeRevision
{
	//Dieser Code definiert ein Namespace mit dem Namen: IXSATO.CodeRevision. 
	//Wir verwenden Namespaces um die Programmierobjekten in unserem 
	//Projekt von anderen Objekten abzugrenzen.
	// der namespace "IXSATO.CodeRevision" darf nicht verändert werden, da er
	// im Core verankert ist und nur hier geändert werden kann !

	[CodeRevision( "Autor", "10.10.2004", "Neuerstellung" )]
	public abstract class History 
	{
	}

}
