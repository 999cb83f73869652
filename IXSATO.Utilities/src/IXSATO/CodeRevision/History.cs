namespace IXSATO.CodeRevision
{
    /// <summary>
    /// Attribute sits before the doc comment, so the summary is not attached to the class.
    /// </summary>
    [CodeRevisionAttribute("Muster", "10.10.2004", "Neuerstellung")]
    /// <summary>
    /// Zusammenfassung für History.
    /// </summary>
    public abstract class History
    {
        /// <summary>
        /// Protected constructor on an abstract class; the type is never instantiated directly.
        /// </summary>
        protected History()
        {
        }
    }
}
