/*
 * One instruction-table entry with opcode, subcode, word length, two menu bytes and a format
 * string; the disassembler advances addresses by bWLen.
 */
namespace IXSATO.IPOS.Movidrive
{
	/// <summary>
	/// Ipos-Befehlstabellen-Eintrag
	/// </summary>
	public class OpnEintrag
	{
		public byte		bOpCode;
		public byte		bSubCode;
		public byte		bWLen;
		public byte		bMainMnu;
		public byte		bSubMnu;
		public string	szFormat;

		public OpnEintrag(byte op, byte sub, byte len, byte mm, byte sm, string fmt)
		{
			bOpCode = op; bSubCode = sub; bWLen = len; bMainMnu = mm; bSubMnu = sm;
			szFormat = fmt;
		}
	}
}
