/*
 * Checks the IPOS disassembler and assembler of generations A and B against a fixed program of
 * words. RundReise disassembles it into text lines, checks their texts, then assembles the lines
 * and compares the words with the input. The other tests feed an unknown opcode, out-of-range
 * operands, an undefined label, a broken format and a changed bit field, and read the code the
 * assembler leaves in bErrorNr. Quelle builds source lines by hand, and one test drives an operand
 * table entry through its edit mask directly.
 */
using System;
using IXSATO.IPOS.Movidrive;
using Xunit;

namespace Tests
{
    public class IposTests
    {
        // SET H5=1000; M1: LOOPB 3; STORE H1=H2 #2; OUT ON; LOOPE; GOA #-100; AND H3&ABCD;
        // WAITI; OUTB; JMP M1; NOP; END
        static ushort[] Programm(ushort var)
        {
            // The var argument is the second word, the SET's variable, so each generation can test
            // a number of its own range; the other words are fixed.
            return new ushort[] {
                0x0030, var, 1000, 0,
                0x0088, 3,
                0x0208, 1, 2,
                0x0140,
                0x0099,
                0x0050, 0xFF9C, 0xFFFF,
                0x0060, 3, 0xABCD, 0,
                0x0070, 0x8001,
                0xA571,
                0x0020, 0xFFEF,
                0x0001,
                0x0010 };
        }

        static void RundReise(DisAssemNet dis, IposInfo info, ushort var, string varText)
        {
            ushort[] worte = Programm(var);
            IposAsmProgramm prog = new IposAsmProgramm();
            dis.DisAssembler(prog, worte);

            // 12 lines, one per statement listed above Programm.
            Assert.Equal(12, prog.Count);
            Assert.StartsWith("        SET   " + varText + "=1000 ", prog[0].Text);
            Assert.StartsWith("  M1  : LOOPB 3", prog[1].Text);
            Assert.Contains("OUT   ON", prog[3].Text);
            Assert.Contains("GOA   #-100", prog[5].Text);
            Assert.Contains("ABCD     hex", prog[6].Text);
            Assert.Contains("I1000000000000001", prog[7].Text);
            Assert.Contains("OUTB  #10100101", prog[8].Text);
            Assert.Contains("JMP   M1", prog[9].Text);
            Assert.Equal("END", prog[11].Text.Trim());

            // Assembles the lines just produced; the round trip must give back the same length and
            // words.
            dis.Assembler(info, prog, 1, 1);
            Assert.Equal(worte.Length, info.wLenHexProg);
            ushort[] ergebnis = new ushort[worte.Length];
            // Only the first worte.Length words are compared, so whatever awProg holds past the
            // program doesn't count.
            Array.Copy(info.awProg, ergebnis, worte.Length);
            Assert.Equal(worte, ergebnis);
        }

        [Fact]
        public void GenerationADisassemblesAndAssemblesBack()
        {
            RundReise(new DisAssemA(), new IposInfoA(), 500, "H500");
        }

        [Fact]
        public void GenerationBDisassemblesAndAssemblesBack()
        {
            // 1023 is past the 512 variables of generation A, so this case passes only if B
            // accepts the larger number.
            RundReise(new DisAssemB(), new IposInfoB(), 1023, "H1023");
        }

        [Fact]
        public void DisassemblerRejectsUnknownOpcodeAndOutOfRangeOperand()
        {
            DisAssemA dis = new DisAssemA();
            // Each array ends in the same 0x0010 word as Programm, so only the first instruction
            // differs from a valid program.
            Assert.Throws<DisAssemException>(() => dis.DisAssembler(new IposAsmProgramm(), new ushort[] { 0x00EE, 0x0010 }));
            // variable 600 is past the 512 variables of generation A
            Assert.Throws<DisAssemException>(() => dis.DisAssembler(new IposAsmProgramm(), new ushort[] { 0x0030, 600, 0, 0, 0x0010 }));
        }

        static IposAsmProgramm Quelle(params string[] zeilen)
        {
            IposAsmProgramm prog = new IposAsmProgramm();
            // The first argument is taken from characters 8 to 10 of the text, where the mnemonic
            // sits after eight columns: JMP gives 0x20, SET 0x30, anything else 0x10; each text
            // must be at least 11 characters long, as "        END" exactly is.
            foreach (string z in zeilen)
                prog.Add(new IposAsmZeile(z.Substring(8, 3) == "JMP" ? (byte)0x20 : z.Substring(8, 3) == "SET" ? (byte)0x30 : (byte)0x10, 0, z));
            return prog;
        }

        [Fact]
        public void AssemblerAppendsEndAndRejectsBadOperandsAndLabels()
        {
            DisAssemA dis = new DisAssemA();
            IposInfoA info = new IposInfoA();
            // the last line is not coded; without END in the coded lines END is appended
            dis.Assembler(info, Quelle("        SET   H7  =42         ", "        END"), 1, 1);
            // Five words: the four of the SET line and the END word appended after it.
            Assert.Equal(5, info.wLenHexProg);
            Assert.Equal(new ushort[] { 0x0030, 7, 42, 0, 0x0010 }, new[] { info.awProg[0], info.awProg[1], info.awProg[2], info.awProg[3], info.awProg[4] });

            // a jump to END: the disassembler labels the last line, the assembler takes it back
            ushort[] sprung = { 0x0020, 3, 0x0001, 0x0010 };
            IposAsmProgramm prog = new IposAsmProgramm();
            dis.DisAssembler(prog, sprung);
            info = new IposInfoA();
            dis.Assembler(info, prog, 1, 1);
            // Only the four words of the jump program are compared.
            Assert.Equal(sprung, new ArraySegment<ushort>(info.awProg, 0, 4));

            Assert.Throws<AssemException>(() => dis.Assembler(new IposInfoA(), Quelle("        SET   H600=42         ", "        END"), 1, 1));
            // M9 is defined on no line, and + in place of = breaks the SET format; Fehler returns
            // the code of each.
            Assert.Equal(DisAssemNet.RET.ASS_KEINE_MARKE, Fehler(dis, Quelle("        JMP   M9  ", "        END")));
            Assert.Equal(DisAssemNet.RET.ASS_FORMAT_ILL, Fehler(dis, Quelle("        SET   H7  +42         ", "        END")));
        }

        [Fact]
        public void EditMaskIsReadBackAndBitFieldsTakeOnlyZeroAndOne()
        {
            // a hex field of at most 0x7fff (a 4-digit mask) with a constant after it
            IposInfoA info = new IposInfoA();
            info.pOpnTab.Tab = new[] { new OpnEintrag(0x61, 0xff, 3, 1, 1, "XX    %XW2,0,32767% =%KW4,0,999%") };
            string zeile = null;
            short len = 0;
            // IT_NEW fills zeile with the blank mask: underscores in each field's width, with hex
            // after the hex field.
            Assert.True(info.pOpnTab.FormatInterpreter(info, 0, 0, ref zeile, ref len, OpnTab.FITYP.IT_NEW));
            Assert.Equal("        XX    ____ hex =___", zeile.TrimEnd());
            // The four-underscore field is replaced first; replacing ___ first would hit three of
            // its four underscores.
            zeile = zeile.Replace("____", "12AB").Replace("___", "042");
            Assert.True(info.pOpnTab.FormatInterpreter(info, 0, 0, ref zeile, ref len, OpnTab.FITYP.IT_ENCOD));
            // The result is the entry's first value 0x61, then 12AB read as hex, then 042 read as
            // decimal 42.
            Assert.Equal(new ushort[] { 0x0061, 0x12AB, 42 }, new ArraySegment<ushort>(info.awProg, 0, 3));

            DisAssemA dis = new DisAssemA();
            IposAsmProgramm prog = new IposAsmProgramm();
            dis.DisAssembler(prog, Programm(500));
            // prog[7] is the line checked above to hold the 16-digit field of ones and zeros; a 2
            // in it must be refused.
            prog[7].Text = prog[7].Text.Replace("I1000000000000001", "I1000000000000002");
            Assert.Equal(DisAssemNet.RET.ASS_FORMAT_ILL, Fehler(dis, prog));
        }

        static DisAssemNet.RET Fehler(DisAssemNet dis, IposAsmProgramm prog)
        {
            // A fresh IposInfoA for each call, so bErrorNr holds only this call's error; it is
            // read after the expected AssemException.
            IposInfoA info = new IposInfoA();
            Assert.Throws<AssemException>(() => dis.Assembler(info, prog, 1, 1));
            return info.bErrorNr;
        }
    }
}
