/*
 * Converts between the words of an IPOS program and one line of assembler text, driven by the
 * OpnEintrag table that a derived class loads. OpCode2Ind finds the table entry for an opcode and
 * subcode. FormatInterpreter then walks that entry's format text character by character, copying
 * literal characters and handing each %...% operand to OperandBearbeiten. Depending on FITYP, each
 * operand is read from the program words and rendered by OperandDarstellen, turned into a blank
 * mask with edit info by OperandMaske, or parsed by OperandAuslesen and written into pIpos.awProg.
 * Errors go to pIpos.bErrorNr together with a false return, and lines are kept at 0x2c columns.
 */
namespace IXSATO.IPOS.Movidrive
{
    using static IXSATO.IPOS.Movidrive.DisAssemNet;
    using IXSATO.Utilities;
    using System;
    using System.Collections;

    /// <summary>
    /// Derived classes fill Tab, RCTexte, nfi and the protected lengths in their constructors, and
    /// the methods here read them without further checks.
    /// </summary>
    public abstract class OpnTab
    {
        /// <summary>
        /// Width of the number inside a position field. Rendering pads to it, and parsing reads
        /// exactly this many characters after the '#'.
        /// </summary>
        public const int TEXTLEN_POSI = 0x10;
        public const int TEXTLEN_KONST = 11;
        public const int TEXTLEN_HEXKONST = 8;
        public const int TEXTLEN_MARKE = 4;
        /// <summary>
        /// Comment width passed to EditOpd by FormatKommentar.
        /// </summary>
        public const int TEXTLEN_COMMENT = 0x2a;
        public const int TEXTLEN_INPUT = 0x11;
        /// <summary>
        /// Width of an E operand: '#' plus 8 bit characters, 9 in all.
        /// </summary>
        public const int TEXTLEN_INPUT8 = 9;
        public const int TABULATOR_ZAHL = 15;
        /// <summary>
        /// Scale for positions, used together with Nenner. Display multiplies the raw value by
        /// Nenner/Zähler and parsing multiplies by Zähler/Nenner, so the two are inverse. For
        /// example, with Zähler 10 and Nenner 1, raw 1234 shows as 123.4 and "123.4" parses back to
        /// 1234.
        /// </summary>
        public double Zähler;
        public double Nenner;
        /// <summary>
        /// Maps a text number to its text. A T operand uses consecutive numbers starting at its
        /// block number, and a text that begins with '#' ends that list when parsing.
        /// </summary>
        protected Hashtable RCTexte = new Hashtable();
        /// <summary>
        /// Number format for parsing positions. The derived classes set '.' as its decimal
        /// separator.
        /// </summary>
        protected System.Globalization.NumberFormatInfo nfi;
        /// <summary>
        /// Unit printed after every position, padded to 5 characters.
        /// </summary>
        public string szEinheit = "";
        /// <summary>
        /// Label field at the start of each line. Instruction text starts one column after it, so
        /// with 7 characters it starts at column 8.
        /// </summary>
        public string szMarke = "  M___:";
        public OpnEintrag[] Tab;
        /// <summary>
        /// Width of an H operand including the letter H. Rendering, mask and parsing all use
        /// TEXTLEN_VAR - 1 digits.
        /// </summary>
        protected int TEXTLEN_VAR;
        /// <summary>
        /// Number of program words searched in asHex2Mark when a label number is turned back into
        /// an address.
        /// </summary>
        protected int LEN_HEXPROG;
        protected int ANZ_IPOSVARS;

        public OpnTab()
        {
        }

        /// <summary>
        /// Linear search for the first table entry whose opcode matches and whose subcode either
        /// matches or is 0xff, which acts as a wildcard. For example, an entry with opcode 0x12 and
        /// subcode 0xff matches 0x12 with any subcode. Returns -1 when no entry matches.
        /// </summary>
        public short OpCode2Ind(byte opcode, byte subcode)
        {
            short index = 0;
            while (this.Tab[index].bOpCode != opcode || (this.Tab[index].bSubCode != subcode && this.Tab[index].bSubCode != 0xff))
            {
                index += 1;
                if (index >= this.Tab.Length)
                {
                    return -1;
                }
            }
            return index;
        }

        /// <summary>
        /// Same search, taking the opcode from the low byte and the subcode from the high byte of
        /// program word sIndProg. For example, word 0x0312 gives opcode 0x12 and subcode 0x03.
        /// </summary>
        public short OpCode2Ind(IposInfo pIpos, short sIndProg)
        {
            short index = 0;
            while (this.Tab[index].bOpCode != (pIpos.awProg[sIndProg] & 0xff) || (this.Tab[index].bSubCode != (pIpos.awProg[sIndProg] >> 8) && this.Tab[index].bSubCode != 0xff))
            {
                index += 1;
                if (index >= this.Tab.Length)
                {
                    return -1;
                }
            }
            return index;
        }

        public short OpCode2Ind(IposAsmZeile iqz)
        {
            return this.OpCode2Ind(iqz.OpCode, iqz.SubCode);
        }

        public byte Ind2OpCode(short bIndOpn)
        {
            return this.Tab[bIndOpn].bOpCode;
        }

        /// <summary>
        /// Renders pOpd.lWert as text for its display form and writes it into psz at column psInd.
        /// If the value is outside lMin..lMax it returns false and leaves psz and psInd unchanged.
        /// Otherwise psInd advances by the text length even when the text did not fit and was not
        /// written.
        /// </summary>
        private bool OperandDarstellen(Opd pOpd, ref string psz, ref short psInd)
        {
            short textLen;
            int wert = 0;
            string text = "";
            wert = pOpd.lWert;
            if (wert > pOpd.lMax || wert < pOpd.lMin)
            {
                return false;
            }
            switch (pOpd.Darstell)
            {
                case Opd.OPDFORM.D_TWERT:
                    {
                        // The value picks a text relative to the block's first text number. Value
                        // 2 of block 500 shows text 502, and an empty text shows as "?????".
                        text = this.LoadString(pOpd.wBlockNr + wert);
                        if (text.Length <= 0)
                        {
                            text = "?????";
                        }
                        break;
                    }
                case Opd.OPDFORM.D_POSI:
                    {
                        double position = wert;
                        // For example, raw 1000 with Nenner 1 and Zähler 10 gives 100. The field
                        // is '#', the number padded to 16 and the unit padded to 5, which matches
                        // the 22 columns OperandBearbeiten skips when parsing.
                        position *= this.Nenner / this.Zähler;
                        text = "#" + position.ToString().PadRight(TEXTLEN_POSI, ' ') + this.szEinheit.PadRight(5, ' ');
                        break;
                    }
                case Opd.OPDFORM.D_INPUT:
                    {
                        text = "I";
                        // Bits are written most significant first. For example, 0x8001 becomes
                        // "I1000000000000001".
                        for (short bit = 0; bit < 0x10; bit++)
                        {
                            text = text + (((wert & (1 << (15 - bit))) == 0) ? "0" : "1");
                        }
                        break;
                    }
                case Opd.OPDFORM.D_INPUT8:
                    {
                        text = "#";
                        // Only the low 8 bits are shown, most significant first. For example, 5
                        // becomes "#00000101".
                        for (short bit = 0; bit < 8; bit++)
                        {
                            text = text + (((wert & (1 << (7 - bit))) == 0) ? "0" : "1");
                        }
                        break;
                    }
                case Opd.OPDFORM.D_KONST:
                    {
                        // The field width comes from the range, so every value of one operand
                        // takes the same columns. For example, min -100 and max 1000 give 5.
                        short maxLen = this.GetMaxLenOfConst(pOpd.lMin, pOpd.lMax);
                        text = wert.ToString().PadRight(maxLen);
                        break;
                    }
                case Opd.OPDFORM.D_HEXKONST:
                    {
                        // Uppercase hex padded to 8 digits. For example, 255 becomes "FF" followed
                        // by six blanks and then " hex".
                        text = wert.ToString("X").PadRight(8) + " hex";
                        break;
                    }
                case Opd.OPDFORM.D_VAR:
                    {
                        text = "H" + wert.ToString().PadRight(this.TEXTLEN_VAR - 1);
                        break;
                    }
                case Opd.OPDFORM.D_MARKE:
                    {
                        text = "M" + wert.ToString().PadRight(3);
                        break;
                    }
            }
            textLen = (short)text.Length;
            // The text is written only if it ends by column 0x2c. For example, psInd 40 with a
            // 5-character text gives 45, so nothing is written, but psInd still moves to 45.
            if ((textLen + psInd) <= 0x2c)
            {
                // Everything after psInd is replaced, and the line is padded back to 0x2c
                // characters.
                psz = psz.Substring(0, psInd) + text;
                psz = psz.PadRight(0x2c);
            }
            psInd += textLen;
            return true;
        }

        /// <summary>
        /// Builds the blank mask for one operand and records an EditOpd with its input column and
        /// width in pIpos.EditInf. The entry is added before the switch, so it stays in the list
        /// even when the T case returns with ASS_OP_ILL. For the I, E, P, H and M forms, the input
        /// column is one past the prefix letter.
        /// </summary>
        private void OperandMaske(IposInfo pIpos, Opd pOpd, ref string psz, ref short psInd)
        {
            string text = "";
            short textLen;
            string blockText;
            EditOpd editOpd = new EditOpd(pOpd.Darstell, 0, 0);
            editOpd.bBytePosInHex = pOpd.bBytePosInHex;
            editOpd.Typ = pOpd.Typ;
            editOpd.wBlockNr = pOpd.wBlockNr;
            editOpd.lMax = pOpd.lMax;
            editOpd.lMin = pOpd.lMin;
            pIpos.EditInf.Add(editOpd);
            switch (pOpd.Darstell)
            {
                case Opd.OPDFORM.D_COMMENT:
                    {
                        // A comment fills the rest of the line up to column 0x2c - 1. For example,
                        // psInd 20 gives 23 underscores, and psInd 43 or more gives no field.
                        if ((textLen = (short)((0x2c - psInd) - 1)) <= 0)
                        {
                            text = "";
                            textLen = 0;
                        }
                        else
                        {
                            text = new string('_', textLen);
                        }
                        editOpd.bBreite = (byte)textLen;
                        editOpd.bPosInQuellText = (byte)psInd;
                        break;
                    }
                case Opd.OPDFORM.D_TWERT:
                    {
                        // The field width is the length of the block's first text. An empty first
                        // text sets ASS_OP_ILL, which FormatInterpreter returns as false for
                        // IT_NEW.
                        blockText = this.LoadString(pOpd.wBlockNr);
                        if ((textLen = (short)blockText.Length) == 0)
                        {
                            pIpos.bErrorNr = RET.ASS_OP_ILL;
                            return;
                        }
                        text = new string('_', textLen);
                        editOpd.bBreite = (byte)textLen;
                        editOpd.bPosInQuellText = (byte)psInd;
                        break;
                    }
                case Opd.OPDFORM.D_INPUT:
                    {
                        text = 'I' + new string('_', 0x10);
                        editOpd.bBreite = 0x10;
                        editOpd.bPosInQuellText = (byte)(psInd + 1);
                        break;
                    }
                case Opd.OPDFORM.D_INPUT8:
                    {
                        text = '#' + new string('_', 8);
                        editOpd.bBreite = 8;
                        editOpd.bPosInQuellText = (byte)(psInd + 1);
                        break;
                    }
                case Opd.OPDFORM.D_POSI:
                    {
                        // The input width is 15, but the whole field is 1 + 15 + 1 + 5 = 22
                        // columns, the same as a rendered position.
                        text = '#' + new string('_', 15) + ' ';
                        blockText = this.szEinheit.PadRight(5, ' ');
                        text += blockText;
                        editOpd.bBreite = 15;
                        editOpd.bPosInQuellText = (byte)(psInd + 1);
                        break;
                    }
                case Opd.OPDFORM.D_KONST:
                    {
                        textLen = this.GetMaxLenOfConst(editOpd.lMin, editOpd.lMax);
                        text = new string('_', textLen);
                        editOpd.bBreite = (byte)textLen;
                        editOpd.bPosInQuellText = (byte)psInd;
                        break;
                    }
                case Opd.OPDFORM.D_HEXKONST:
                    {
                        // 4 hex digits when the maximum fits in 0x7fff, otherwise 8.
                        textLen = ((editOpd.lMax <= 0x7fff) ? ((short)(4)) : ((short)(8)));
                        text = new string('_', textLen) + " hex";
                        editOpd.bBreite = (byte)textLen;
                        editOpd.bPosInQuellText = (byte)psInd;
                        break;
                    }
                case Opd.OPDFORM.D_VAR:
                    {
                        text = 'H' + new string('_', (this.TEXTLEN_VAR - 1));
                        editOpd.bBreite = (byte)(this.TEXTLEN_VAR - 1);
                        editOpd.bPosInQuellText = (byte)(psInd + 1);
                        break;
                    }
                case Opd.OPDFORM.D_MARKE:
                    {
                        text = 'M' + new string('_', 3);
                        editOpd.bBreite = 3;
                        editOpd.bPosInQuellText = (byte)(psInd + 1);
                        break;
                    }
            }
            textLen = (short)text.Length;
            if ((textLen + psInd) <= 0x2c)
            {
                psz = psz.Substring(0, psInd) + text;
                psz = psz.PadRight(0x2c, ' ');
            }
            // Like OperandDarstellen, psInd advances even when the mask did not fit.
            psInd += textLen;
        }

        private string LoadString(int blockNr)
        {
            return (string)this.RCTexte[blockNr];
        }

        /// <summary>
        /// Digit count of max is the truncated log10 plus 1, with one more column for a minus sign
        /// when min is negative. For example, max 9 gives 1, max 10 gives 2, and min -5 with max 99
        /// gives 3. When max is 0 or less the width is 10.
        /// </summary>
        private short GetMaxLenOfConst(int min, int max)
        {
            short maxLen;
            if (max > 0)
            {
                maxLen = (short)(Math.Log10(max) + 1);
                if (min < 0)
                {
                    maxLen++;
                }
            }
            else
            {
                maxLen = 10;
            }
            return maxLen;
        }

        /// <summary>
        /// Parses one operand starting at column psInd of psz, checks it against lMin..lMax, and
        /// stores it in the program words at wIndProg plus its byte position. On success psInd
        /// advances by the field width. Range and lookup errors set bErrorNr and return false.
        /// Parse errors in the H, K, X and M forms yield 0 before the range check, and exceptions
        /// from other forms propagate to FormatInterpreter.
        /// </summary>
        private bool OperandAuslesen(IposInfo pIpos, Opd pOpd, string psz, ref short psInd, ushort wIndProg)
        {
            byte textLen = 0;
            short index;
            ushort bits;
            double position;
            string text;
            string eingabe;
            switch (pOpd.Darstell)
            {
                case Opd.OPDFORM.D_TWERT:
                    {
                        // Input is compared over the length of the block's first text, so a choice
                        // matches only if its text has exactly that length.
                        text = this.LoadString(pOpd.wBlockNr);
                        textLen = (byte)text.Length;
                        if (textLen == 0)
                        {
                            pIpos.bErrorNr = RET.ASS_OP_ILL;
                            return false;
                        }
                        eingabe = psz.Substring(psInd, textLen);
                        index = 0;
                        // Scans texts wBlockNr, wBlockNr+1 and so on until one equals the input or
                        // begins with '#'. The index found becomes the value. For example, texts
                        // "LOW ", "HIGH", "#" with input "HIGH" give 1.
                        while (true)
                        {
                            text = this.LoadString(pOpd.wBlockNr + index);
                            if (text.Length == 0)
                            {
                                pIpos.bErrorNr = RET.ASS_OP_ILL;
                                return false;
                            }
                            if ((string.Compare(eingabe, text) == 0) || (text[0] == '#'))
                            {
                                break;
                            }
                            index++;
                        }
                        // The end marker was reached without a match.
                        if (text[0] == '#')
                        {
                            pIpos.bErrorNr = RET.ASS_OP_ILL;
                            return false;
                        }
                        pOpd.lWert = index;
                        break;
                    }
                case Opd.OPDFORM.D_INPUT:
                    {
                        bits = 0;
                        // Reads the 16 characters after 'I', most significant first. For example,
                        // "I0000000000000101" gives 5.
                        for (index = 0; index < 0x10; index++)
                        {
                            bits <<= 1;
                            // Only 0 and 1 parse in base 2; any other character throws, and
                            // FormatInterpreter reports the line as ASS_FORMAT_ILL.
                            bits |= Convert.ToUInt16(psz.Substring((psInd + 1) + index, 1), 2);
                        }
                        textLen = TEXTLEN_INPUT;
                        pOpd.lWert = bits;
                        break;
                    }
                case Opd.OPDFORM.D_INPUT8:
                    {
                        bits = 0;
                        for (index = 0; index < 8; index++)
                        {
                            bits <<= 1;
                            bits |= Convert.ToUInt16(psz.Substring((psInd + 1) + index, 1), 2);
                        }
                        textLen = TEXTLEN_INPUT8;
                        pOpd.lWert = bits;
                        break;
                    }
                case Opd.OPDFORM.D_POSI:
                    {
                        try
                        {
                            // The 16 characters after '#' are parsed with nfi, so '.' is the
                            // decimal separator whatever the system culture.
                            position = Convert.ToDouble(psz.Substring(psInd + 1, TEXTLEN_POSI), this.nfi);
                        }
                        catch (Exception)
                        {
                            pIpos.bErrorNr = RET.ASS_OP_ILL;
                            pIpos.wErrorLine = 0;
                            return false;
                        }
                        // A field whose characters two to four after '#' read INF is rejected even
                        // when it parsed.
                        if (psz.Substring(psInd + 2, 3) == "INF")
                        {
                            pIpos.bErrorNr = RET.ASS_OP_ILL;
                            pIpos.wErrorLine = 0;
                            return false;
                        }
                        textLen = TEXTLEN_POSI;
                        // Inverse of the display scale. Results beyond Int32 by more than half a
                        // unit are rejected, and the cast then truncates toward zero. For example,
                        // "12.34" with Zähler 10 and Nenner 1 gives 123.
                        position *= this.Zähler / this.Nenner;
                        if (position < -2147483648.5)
                        {
                            pIpos.bErrorNr = RET.ASS_OP_LT;
                            pIpos.wErrorLine = 0;
                            return false;
                        }
                        if (position > 2147483647.5)
                        {
                            pIpos.bErrorNr = RET.ASS_OP_GT;
                            pIpos.wErrorLine = 0;
                            return false;
                        }
                        pOpd.lWert = (int)position;
                        break;
                    }
                case Opd.OPDFORM.D_KONST:
                    {
                        // Reads as many characters as the mask and the rendered text are wide for
                        // this range.
                        textLen = (byte)this.GetMaxLenOfConst(pOpd.lMin, pOpd.lMax);
                        try
                        {
                            pOpd.lWert = Convert.ToInt32(psz.Substring(psInd, textLen));
                        }
                        catch (Exception)
                        {
                            pOpd.lWert = 0;
                        }
                        break;
                    }
                case Opd.OPDFORM.D_HEXKONST:
                    {
                        try
                        {
                            text = psz.Substring(psInd, 8);
                            // The mask may be only 4 digits wide, so the digits end at the first
                            // blank, before " hex".
                            text = text.Split(' ')[0];
                            pOpd.lWert = Convert.ToInt32(text, 16);
                        }
                        catch (Exception)
                        {
                            pOpd.lWert = 0;
                        }
                        finally
                        {
                            textLen = 8;
                        }
                        break;
                    }
                case Opd.OPDFORM.D_VAR:
                    {
                        try
                        {
                            pOpd.lWert = Convert.ToInt32(psz.Substring(psInd + 1, this.TEXTLEN_VAR - 1));
                        }
                        catch (Exception)
                        {
                            pOpd.lWert = 0;
                        }
                        finally
                        {
                            textLen = (byte)this.TEXTLEN_VAR;
                        }
                        break;
                    }
                case Opd.OPDFORM.D_MARKE:
                    {
                        try
                        {
                            // Reads the 3-digit label number after 'M' and finds the first program
                            // word carrying that label. The stored value is the distance from this
                            // instruction. For example, label 5 on word 120 with the instruction
                            // at 100 gives 20.
                            pOpd.lWert = Convert.ToInt32(psz.Substring(psInd + 1, 3));
                        }
                        catch (Exception)
                        {
                            pOpd.lWert = 0;
                        }
                        finally
                        {
                            textLen = 4;
                        }
                        index = 0;
                        while (index < this.LEN_HEXPROG && pIpos.asHex2Mark[index] != (short)pOpd.lWert)
                        {
                            index++;
                        }
                        if (index == this.LEN_HEXPROG)
                        {
                            pIpos.bErrorNr = RET.ASS_KEINE_MARKE;
                            pIpos.wErrorLine = 0;
                            return false;
                        }
                        pOpd.lWert = index - wIndProg;
                        break;
                    }
            }
            // Checked after conversion. For labels the check applies to the jump distance, not the
            // label number.
            if (pOpd.lWert > pOpd.lMax)
            {
                pIpos.bErrorNr = RET.ASS_OP_GT;
                return false;
            }
            if (pOpd.lWert < pOpd.lMin)
            {
                pIpos.bErrorNr = RET.ASS_OP_LT;
                return false;
            }
            psInd += textLen;
            // Three words are unpacked low byte first into six bytes, so even a 4-byte value at an
            // odd byte position fits. For example, bBytePosInHex 3 gives word offset 1 and byte
            // offset 1, and a long then fills bytes 1 to 4.
            int wordOffset = pOpd.bBytePosInHex / 2;
            int byteOffset = pOpd.bBytePosInHex % 2;
            byte[] bytes = new byte[6];
            for (int word = 0; word < 3; word++)
            {
                bytes[word * 2] = UtilsNet.LoByte(pIpos.awProg[(wIndProg + wordOffset) + word]);
                bytes[(word * 2) + 1] = UtilsNet.HiByte(pIpos.awProg[(wIndProg + wordOffset) + word]);
            }
            // Only the operand's own bytes are overwritten. Other operands already stored in the
            // same words keep their bytes.
            switch (pOpd.Typ)
            {
                case Opd.OPDTYP.T_BYTE:
                    {
                        bytes[byteOffset] = (byte)pOpd.lWert;
                        break;
                    }
                case Opd.OPDTYP.T_WORD:
                    {
                        bytes[byteOffset] = UtilsNet.LoByte((ushort)pOpd.lWert);
                        bytes[byteOffset + 1] = UtilsNet.HiByte((ushort)pOpd.lWert);
                        break;
                    }
                case Opd.OPDTYP.T_LONG:
                    {
                        bytes[byteOffset + 3] = UtilsNet.HiByte(UtilsNet.HiWord((uint)pOpd.lWert));
                        bytes[byteOffset + 2] = UtilsNet.LoByte(UtilsNet.HiWord((uint)pOpd.lWert));
                        bytes[byteOffset + 1] = UtilsNet.HiByte(UtilsNet.LoWord((uint)pOpd.lWert));
                        bytes[byteOffset] = UtilsNet.LoByte(UtilsNet.LoWord((uint)pOpd.lWert));
                        break;
                    }
            }
            // All three words are packed back, including the ones the operand did not touch.
            for (int word = 0; word < 3; word++)
            {
                pIpos.awProg[(wIndProg + wordOffset) + word] = UtilsNet.MakeWord(bytes[word * 2], bytes[(word * 2) + 1]);
            }
            return true;
        }

        /// <summary>
        /// Interprets the format text Tab[ind].szFormat for the program line at wAddr.
        /// The format text is plain text with operands of the form %FSpos[:block],min,max%:
        /// F = display form (H variable, T text value, P position, K constant, X hex constant,
        /// M label, C comment, I inputs 16 bit, E inputs 8 bit), S = size (B, W, L),
        /// pos = byte position in the instruction, block = first text number (T only),
        /// min/max = value range. The instruction text starts after the label field szMarke.
        /// IT_DECOD writes the text to line, IT_ENCOD reads line and writes the program words,
        /// IT_NEW builds a blank edit mask with pIpos.EditInf, IT_DECOD_C a comment line.
        /// </summary>
        /// <returns>false for an invalid operand, format text or source text</returns>
        public bool FormatInterpreter(IposInfo pIpos, short ind, ushort wAddr, ref string line, ref short len, FITYP typ)
        {
            OpnEintrag eintrag = this.Tab[ind];
            // len is set to the instruction length in words for every typ, including comment
            // lines.
            len = eintrag.bWLen;
            if (typ == FITYP.IT_DECOD_C)
            {
                this.FormatKommentar(pIpos, ref line);
                return true;
            }
            short psInd = (short)(this.szMarke.Length + 1);
            if (typ == FITYP.IT_NEW)
            {
                // A new mask starts with empty edit info, no error and a blank line of 0x2c
                // characters.
                pIpos.EditInf.Clear();
                pIpos.bErrorNr = RET.ASS_NOERROR;
                line = new string(' ', 0x2c);
            }
            else if (typ == FITYP.IT_ENCOD)
            {
                // Padded to 0x30 characters before the fixed-width reads. A read past the end that
                // OperandAuslesen does not catch ends in ASS_FORMAT_ILL below.
                line = line.PadRight(0x30);
                // All words of the instruction are cleared first, so operands can OR their bytes
                // into known zeros.
                for (int word = 0; word < eintrag.bWLen; word++)
                {
                    pIpos.awProg[wAddr + word] = 0;
                }
                // With the wildcard subcode 0xff only the opcode is stored. Otherwise the opcode
                // goes in the low byte and the subcode in the high byte, the same split OpCode2Ind
                // reads. For example, 0x12 with 0x03 gives 0x0312.
                pIpos.awProg[wAddr] = (eintrag.bSubCode == 0xff) ? eintrag.bOpCode : UtilsNet.MakeWord(eintrag.bOpCode, eintrag.bSubCode);
            }
            else
            {
                line = line.PadRight(0x2c);
            }

            ZUSTAND zustand = ZUSTAND.Z_BEGINN;
            Opd opd = null;
            string zahl = "";
            try
            {
                foreach (char zeichen in eintrag.szFormat)
                {
                    switch (zustand)
                    {
                        case ZUSTAND.Z_BEGINN:
                            if (zeichen == '%')
                            {
                                zustand = ZUSTAND.Z_STZEICHEN;
                            }
                            else if (typ == FITYP.IT_ENCOD)
                            {
                                // When encoding, every literal character of the format must appear
                                // exactly at the current column of the source text.
                                if (line[psInd] != zeichen)
                                {
                                    pIpos.bErrorNr = RET.ASS_FORMAT_ILL;
                                    return false;
                                }
                                psInd++;
                            }
                            else
                            {
                                // When displaying or building a mask, literals are written only up
                                // to column 0x2c, but psInd advances either way.
                                if (psInd < 0x2c)
                                {
                                    line = line.Substring(0, psInd) + zeichen + line.Substring(psInd + 1);
                                }
                                psInd++;
                            }
                            break;
                        case ZUSTAND.Z_STZEICHEN:
                            // The index is cast straight to Opd.OPDFORM, so this letter order must
                            // follow the order of that enum. The same holds for "BWL" and
                            // Opd.OPDTYP.
                            int form = "HTPKXMCIE".IndexOf(zeichen);
                            if (form < 0)
                            {
                                pIpos.bErrorNr = RET.ASS_FORMAT_ILL;
                                return false;
                            }
                            opd = new Opd((Opd.OPDFORM)form);
                            zustand = ZUSTAND.Z_OPDSPEICHER;
                            break;
                        case ZUSTAND.Z_OPDSPEICHER:
                            int speicher = "BWL".IndexOf(zeichen);
                            if (speicher < 0)
                            {
                                pIpos.bErrorNr = RET.ASS_FORMAT_ILL;
                                return false;
                            }
                            opd.Typ = (Opd.OPDTYP)speicher;
                            zustand = ZUSTAND.Z_OPDPOS;
                            break;
                        default:
                            // Number fields: byte position [:block], minimum, maximum
                            if (zeichen != ',' && zeichen != ':' && zeichen != '%')
                            {
                                // Characters of the current number field are collected until a
                                // separator ends it.
                                zahl += zeichen;
                                break;
                            }
                            switch (zustand)
                            {
                                case ZUSTAND.Z_OPDPOS:
                                    opd.bBytePosInHex = Convert.ToByte(zahl);
                                    // A ':' after the byte position means a block number follows.
                                    // For example, "%TB2:500,0,3%" gives position 2, block 500,
                                    // min 0 and max 3.
                                    zustand = (zeichen == ':') ? ZUSTAND.Z_BLOCK : ZUSTAND.Z_MIN;
                                    break;
                                case ZUSTAND.Z_BLOCK:
                                    opd.wBlockNr = Convert.ToUInt16(zahl);
                                    zustand = ZUSTAND.Z_MIN;
                                    break;
                                case ZUSTAND.Z_MIN:
                                    opd.lMin = Convert.ToInt32(zahl);
                                    zustand = ZUSTAND.Z_MAX;
                                    break;
                                default:
                                    // The maximum ends at the next separator, normally the closing
                                    // '%'. Only then is the operand complete and processed.
                                    opd.lMax = Convert.ToInt32(zahl);
                                    zustand = ZUSTAND.Z_BEGINN;
                                    if (!this.OperandBearbeiten(pIpos, opd, wAddr, ref line, ref psInd, typ))
                                    {
                                        return false;
                                    }
                                    break;
                            }
                            zahl = "";
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // Unreadable format text or source text
                pIpos.bErrorNr = RET.ASS_FORMAT_ILL;
                return false;
            }
            // The format text ended inside an operand.
            if (zustand != ZUSTAND.Z_BEGINN)
            {
                pIpos.bErrorNr = RET.ASS_FORMAT_ILL;
                return false;
            }
            // For IT_NEW, an error left by OperandMaske, which itself returns nothing, turns into
            // false here. Other types have already returned false on error.
            return pIpos.bErrorNr == RET.ASS_NOERROR || typ != FITYP.IT_NEW;
        }

        /// <summary>
        /// One operand of the format text: displays it (value from the program words), builds
        /// its mask or reads it from the source text into the program words.
        /// </summary>
        private bool OperandBearbeiten(IposInfo pIpos, Opd opd, ushort wAddr, ref string line, ref short psInd, FITYP typ)
        {
            if (typ == FITYP.IT_NEW)
            {
                this.OperandMaske(pIpos, opd, ref line, ref psInd);
                return true;
            }
            // Outside IT_NEW, comment operands are neither rendered nor parsed.
            if (opd.Darstell == Opd.OPDFORM.D_COMMENT)
            {
                return true;
            }
            if (typ == FITYP.IT_ENCOD)
            {
                short start = psInd;
                if (!this.OperandAuslesen(pIpos, opd, line, ref psInd, wAddr))
                {
                    return false;
                }
                // Positions stand in the text with sign and unit, hex constants with " hex".
                if (opd.Darstell == Opd.OPDFORM.D_POSI)
                {
                    // OperandAuslesen advanced only by 16, so the position field is skipped as a
                    // whole: '#', 16 characters and the 5-character unit.
                    psInd = (short)(start + 1 + TEXTLEN_POSI + 5);
                }
                else if (opd.Darstell == Opd.OPDFORM.D_HEXKONST)
                {
                    // The hex field may be 4 or 8 digits wide, so parsing continues right after
                    // the " hex" that follows it.
                    psInd = (short)(line.IndexOf(" hex", start) + 4);
                }
                return true;
            }

            // Reads the value from the program words, each word low byte first
            int wordOffset = wAddr + opd.bBytePosInHex / 2;
            int byteOffset = opd.bBytePosInHex % 2;
            byte[] bytes = new byte[6];
            // Words beyond the end of awProg are not read, and their bytes stay 0.
            for (int word = 0; word < 3 && wordOffset + word < pIpos.awProg.Length; word++)
            {
                bytes[word * 2] = UtilsNet.LoByte(pIpos.awProg[wordOffset + word]);
                bytes[(word * 2) + 1] = UtilsNet.HiByte(pIpos.awProg[wordOffset + word]);
            }
            switch (opd.Typ)
            {
                case Opd.OPDTYP.T_BYTE:
                    // The value is read as signed only when the range allows negatives. For
                    // example, byte 0xFF with lMin -128 gives -1, and with lMin 0 it gives 255.
                    opd.lWert = (opd.lMin < 0) ? (int)(sbyte)bytes[byteOffset] : bytes[byteOffset];
                    break;
                case Opd.OPDTYP.T_WORD:
                    ushort wort = UtilsNet.MakeWord(bytes[byteOffset], bytes[byteOffset + 1]);
                    opd.lWert = (opd.lMin < 0) ? (int)(short)wort : wort;
                    break;
                case Opd.OPDTYP.T_LONG:
                    // Four bytes from byteOffset, always read as signed.
                    opd.lWert = BitConverter.ToInt32(bytes, byteOffset);
                    break;
            }
            if (opd.Darstell == Opd.OPDFORM.D_MARKE)
            {
                // Jump distance relative to the instruction; the target gets a label number.
                int ziel = wAddr + opd.lWert;
                // An out-of-range distance or target returns false without setting bErrorNr.
                if (opd.lWert < opd.lMin || opd.lWert > opd.lMax || ziel < 0 || ziel >= pIpos.asHex2Mark.Length)
                {
                    return false;
                }
                // A value of -1 marks a word without a label. The first jump to it gets one more
                // than the highest label so far. For example, with labels up to 4 the new target
                // gets 5.
                if (pIpos.asHex2Mark[ziel] == -1)
                {
                    short marke = 0;
                    foreach (short m in pIpos.asHex2Mark)
                    {
                        marke = Math.Max(marke, m);
                    }
                    pIpos.asHex2Mark[ziel] = (short)(marke + 1);
                }
                opd.lWert = pIpos.asHex2Mark[ziel];
                // The label number, not the distance, is shown, so the range check in
                // OperandDarstellen uses 0..999.
                opd.lMin = 0;
                opd.lMax = 999;
            }
            return this.OperandDarstellen(opd, ref line, ref psInd);
        }

        /// <summary>
        /// Replaces the edit info with a single comment field and returns the comment line in
        /// pszBefZeile.
        /// </summary>
        private void FormatKommentar(IposInfo pIpos, ref string pszBefZeile)
        {
            pIpos.EditInf.Clear();
            EditOpd editOpd = new EditOpd(Opd.OPDFORM.D_COMMENT, TEXTLEN_COMMENT, 2);
            pIpos.EditInf.Add(editOpd);
            // Blanks up to bPosInQuellText, then stars up to bBreite.
            pszBefZeile = new string(' ', editOpd.bPosInQuellText) + new string('*', editOpd.bBreite - editOpd.bPosInQuellText);
        }


        public enum FITYP
        {
            IT_ENCOD,
            IT_DECOD,
            IT_NEW,
            IT_DECOD_C
        }

        /// <summary>
        /// Parser states of FormatInterpreter. Z_MAX is reached after Z_MIN and is handled by the
        /// inner default branch.
        /// </summary>
        private enum ZUSTAND
        {
            Z_BEGINN,
            Z_STZEICHEN,
            Z_OPDSPEICHER,
            Z_OPDPOS,
            Z_BLOCK,
            Z_MIN,
            Z_MAX
        }
    }
}
