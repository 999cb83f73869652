/*
 * Holds a flat set of named integer index constants for MDX, gathered in one class that has no
 * behaviour of its own. Callers read them as compile-time constants. Some entries share a value or
 * are defined as aliases of others, so two names can select the same index.
 */
namespace IXSATO.Movidrive.Utilities
{
	/// <summary>
	/// Extended index definitions for MDX.
	/// </summary>
	public class ExtInd
	{
		/// <summary>
		/// Every member is a const, so its number is copied into each assembly that uses it; a
		/// changed value reaches that code only after it is rebuilt.
		/// </summary>
		public const int EINDEX_HANDBETRIEB  = 8735;
		public const int EINDEX_EINHEIT1     = 8772;
		public const int EINDEX_EINHEIT2     = 8773;
		public const int EINDEX_ZAEHLER      = 8739;
		public const int EINDEX_NENNER       = 8740;
		public const int EINDEX_IPOSUNIT1    = 8741;
		public const int EINDEX_IPOSUNIT2    = 8742;
		public const int EINDEX_SWT1         = 8691;
		public const int EINDEX_SUBERROR     = 8881;
		public const int EINDEX_PRJMEMLEN    = 8882;
		public const int EINDEX_GERAUSF      = 8890;
		public const int EINDEX_MAXIPOSLEN   = 8439;		
		public const int EINDEX_STATUS       = 8310;
		public const int EINDEX_GTYP         = 8301;
		/// <summary>
		/// SIG1 to SIG4 occupy four consecutive indices, 8314 to 8317; SIGNATUR0 to SIGNATUR3 below
		/// refer to them by name and count from zero, so SIGNATUR0 is 8314.
		/// </summary>
		public const int EINDEX_SIG1         = 8314;
		public const int EINDEX_SIG2         = 8315;
		public const int EINDEX_SIG3         = 8316;
		public const int EINDEX_SIG4         = 8317;
		public const int EINDEX_OPTION1      = 8362;
		public const int EINDEX_OPTION2      = 8363;
		public const int EINDEX_PARAMSPERRE  = 8595;
		public const int EINDEX_RESET        = 8617;
		public const int EINDEX_IPOSSPEED1   = 8888;
		public const int EINDEX_IPOSSPEED2   = 8962;
		public const int EINDEX_FLUSSTAB     = 10600;
		public const int EINDEX_IDTAB        = 10300;
		/// <summary>
		/// Same value, 11000, as EINDEX_IPOS_VARS, so either name selects the same index.
		/// </summary>
		public const int EINDEX_IPOSVARS     = 11000;
		public const int EINDEX_POINTS       = 20000;
		public const int EINDEX_NOEINDEX     = 65535;
		public const int EINDEX_KENNUNGINBETR= 10000;
		public const int EINDEX_JGESCTRL	 = 8755;
		public const int EINDEX_JGESVARS	 = 8756;
		public const int EINDEX_IPOS_PROG    = 16000;
		public const int EINDEX_IPOS_VARS    = 11000;
		public const int EINDEX_IPOSCMTLEN   = 8614;
		public const int EINDEX_IPOSLEN      = 8695;
		public const int EINDEX_IPOSVER      = 8313;	
		public const int EINDEX_COMPKENN     = 10010;
		public const int EINDEX_APPLKENN     = 10026;
		// Normales SWT (Schutzwort)
		public const int EINDEX_SWT2         = 8693;
		// Zweites SWT für Umrichter
		public const int EINDEX_SWT3         = 8963;
		public const int EINDEX_INSTRPOI     = 8697;
		public const int EINDEX_BREAKADR     = 8692;
		public const int EINDEX_SIGNATUR0    = EINDEX_SIG1;
		public const int EINDEX_SIGNATUR1    = EINDEX_SIG2;
		public const int EINDEX_SIGNATUR2    = EINDEX_SIG3;
		public const int EINDEX_SIGNATUR3    = EINDEX_SIG4;
	}
}
