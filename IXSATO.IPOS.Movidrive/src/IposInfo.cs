/*
 * Holds the state one assembler or disassembler run reads and writes: program words, per-address
 * maps (label numbers with -1 for none, source lines), error code and line, and the opcode table.
 * IposInfoA and IposInfoB size every per-address array to 4096 or 8000 and pick the matching
 * table.
 */
namespace IXSATO.IPOS.Movidrive
{
	public abstract class IposInfo
	{
		public ushort  wLenHexProg;
		public bool fNochmal;
		public ushort[] awProg;
		public short[] asHex2Mark;
		public ushort[] awHex2Src;
		public int[] anHex2C;
		public int[] anHex2Asm;
		public int[] anHex2File;
		public DisAssemNet.RET bErrorNr;
		public ushort wErrorLine;
		public OpnTab pOpnTab;
		public EditInfo EditInf = new EditInfo();
		public IposInfo(){}
	}

	public class IposInfoA : IposInfo
	{
		public IposInfoA()
		{
			awProg = new ushort[4096];
			asHex2Mark = new short[4096];
			awHex2Src = new ushort[4096];
			anHex2C = new int[4096];
			anHex2Asm = new int[4096];
			anHex2File = new int[4096];
			pOpnTab = new OpnTabA();
		}
	}
	
	public class IposInfoB : IposInfo
	{
		public IposInfoB()
		{
			awProg = new ushort[8000];
			asHex2Mark = new short[8000];
			awHex2Src = new ushort[8000];
			anHex2C = new int[8000];
			anHex2Asm = new int[8000];
			anHex2File = new int[8000];
			pOpnTab = new OpnTabB();
		}
	}
}
