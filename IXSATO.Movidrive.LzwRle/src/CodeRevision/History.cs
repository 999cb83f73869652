namespace IXSATO.CodeRevision
{
    /// <summary>
    /// history management of modules
    /// </summary>
    [CodeRevision("Meier","10.10.2004","Neuerstellung")]
    public abstract class History
    {
        /// <summary>
        /// Only derived types can be created, since the constructor is protected and the class
        /// abstract.
        /// </summary>
        protected History()
        {}
    }
}
