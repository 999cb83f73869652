/*
 * Defines the two exceptions the disassembler and assembler throw. AssemException keeps the RET
 * code and the line number it was given, which the assembler passes one-based.
 */
using System;

namespace IXSATO.IPOS.Movidrive
{
	/// <summary>
	/// Ausnahme beim Disassemblieren.
	/// </summary>
	public class DisAssemException : System.ApplicationException
	{
		public DisAssemException(){}
		public DisAssemException(string message) : base(message){}
	}

	/// <summary>
	/// Ausnahme beim Assemblieren mit Fehlercode und Zeile.
	/// </summary>
	public class AssemException : System.ApplicationException
	{
		private DisAssemNet.RET retCode;
		private int Zeile;
		public AssemException(DisAssemNet.RET ret, int zeile) :
			base("Assem " + ret.ToString() + " (" + zeile.ToString() + ")")
		{
			retCode = ret;
			Zeile = zeile;
		}
		public AssemException(string message, DisAssemNet.RET ret, int zeile) : base(message)
		{
			retCode = ret;
			Zeile = zeile;
		}
	}
}
