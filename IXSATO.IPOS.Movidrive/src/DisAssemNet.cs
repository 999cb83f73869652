using System;

namespace IXSATO.IPOS.Movidrive
{
	/// <summary>
	/// Basisklasse für
	/// <A HREF="IXSATO.IPOS.Movidrive.DisAssemA.htm">DisAssemA</a>
	/// und
	/// <A HREF="IXSATO.IPOS.Movidrive.DisAssemB.htm">DisAssemB</a>
	/// </summary>
	public abstract class DisAssemNet
	{
		// interne Variablen belegen
		/// <summary>
		/// Länge des Ipos-Programms in Worten
		/// </summary>
		protected int LEN_HEXPROG;
		/// <summary>
		/// Anzahl der Ipos-Variablen
		/// </summary>
		protected int ANZ_IPOSVARS;

		// Interne Konstanten
		/// <summary>
		/// Befehlscodes
		/// </summary>
		private const int OPC_STORE = 8;
		private const int OPC_END = 16;
		private const int OPC_LOOPBEG = 136;
		private const int OPC_LOOPEND = 153;

		/// <summary>
		/// ASM-Interpretier- und Assembler-Rückgabewerte
		/// </summary>
		///	<remarks>
		///	ASS_NOERROR		=	kein Fehler zurückgemeldet
		///	ASS_OP_GT			=	Ist Operand größer als vereinbart
		///	ASS_OP_LT			=	Ist Operand kleiner als vereinbart
		///	ASS_DOPPEL_MARKE	=	Eine Marke wird doppelt verwendet
		///	ASS_KEINE_MARKE	=	Es wurde eine nichtexistierende Marke im Assemblercode verwendet
		///	ASS_DOPPEL_END		=	Es wurden mehrere Ende-Befehle gefunden
		///	ASS_LOOPE_MIS		=	Loopbeg-Befehl ohne LoopEnd
		///	ASS_LOOPB_MIS		=	LoopEnd-Befehl ohne LoopBeg
		///	ASS_BEF_UNDEF		=	Befehl undefiniert
		///	ASS_JMP_REL			=	relative Sprungbefehle ungültig
		///	ASS_PROG_GT			=	Programm ist zu groß
		///	ASS_OP_ILL			=	ungültiger Befehl gefunden
		/// ASS_FORMAT_ILL		= Ungültiges Format in Operand
		///</remarks>
		public enum RET
		{
			ASS_NOERROR = 0,		
			ASS_OP_GT,
			ASS_OP_LT,
			ASS_DOPPEL_MARKE, 
			ASS_KEINE_MARKE, 
			ASS_DOPPEL_END, 
			ASS_LOOPE_MIS, 
			ASS_LOOPB_MIS,
			ASS_BEF_UNDEF,
			ASS_JMP_REL,
			ASS_PROG_GT,
			ASS_OP_ILL,
			ASS_FORMAT_ILL
		};	

		#region IDL
		/// <summary>
		/// wandelt ein Ipos-Programm in .DLL-Format (2 bytes) in ein Ipos-Programm im Textformat um
		/// </summary>
		/// <param name="prog">zurückzugebendes Ipos-Programm im Textformat</param>
		/// <param name="awProg">.DLL-Format-Ipos-Programm</param>
		public void DisAssembler(
			IposAsmProgramm prog, //Rückgabe des (formatierten) Quelltextes 
			ushort[] awProg //Übergabe der Ipos-Befehle (Binärformat)
			)
		{
			// Delegates with ratio 1/1 and unit "inc", so positions come out unscaled.
			DisAssembler(
				prog, 
				awProg,
				1,
				1,
				"inc");
		}
		/// <summary>
		/// lässt ein Ipos-Programm von .DLL-Format in Ipos-Text umwandeln
		/// </summary>
		/// <param name="prog">rückgabe</param>
		/// <param name="awProg">Ipos-Programm im .DLL-Format</param>
		/// <param name="dbZähl">Zähler der Übersetzung</param>
		/// <param name="dbNenn">Nenner der Übersetzung</param>
		/// <param name="lpEinheit">Angabe der Achseinheit (inc, 1/min...)</param>
        public void DisAssembler(
            IposAsmProgramm prog, //Rückgabe des (formatierten) Quelltextes 
			ushort[] awProg, //Übergabe der Ipos-Befehle (Binärformat)
			double dbZähl, //Achsen-Übersetzungwert Zähler
			double dbNenn, //Achsen-Übersetzungwert Nenner
			string lpEinheit //Achsen-Einheit
			)
		{
			if (awProg == null)
			{
				throw new DisAssemException("awProg ist Null");
			}
			// A zero numerator or denominator falls back to unscaled increments.
			if (dbZähl == 0 || dbNenn == 0)
			{
				dbZähl = 1;
				dbNenn = 1;
				lpEinheit = "inc";
			}
			IposInfo pIpos;
			// The exact runtime type picks the program buffer; a further subclass of either
			// variant is rejected instead of matching its base.
			if (this.GetType() == typeof(DisAssemA))
			{
				pIpos = new IposInfoA();
			}
			else if (this.GetType() == typeof(DisAssemB))
			{
				pIpos = new IposInfoB();
			}
			else
			{
				throw new DisAssemException("this hat ungültigen Typ (" + this.GetType().ToString() + ")");
			}
			// The input must fit the fixed variant buffer (4096 or 8000 words); it is copied so
			// the caller's array is never changed.
			if (awProg.Length > pIpos.awProg.Length)
			{
				throw new DisAssemException("ungültige Ipos-Programm-Länge (" + awProg.Length.ToString() + ")");
			}
			Array.Copy(awProg, 0, pIpos.awProg, 0, awProg.Length);
			pIpos.wLenHexProg = (ushort) awProg.Length;
			DisAssembler(
				prog, 
				pIpos, 
				dbZähl,
				dbNenn, 
				lpEinheit);
		}
		
		/// <summary>
		/// wandelt ein Ipos-Programm in .DLL-Format (2 bytes) in ein Ipos-Programm im Textformat um
		/// </summary>
		/// <param name="prog">zurückzugebendes Ipos-Programm im Textformat</param>
		/// <param name="pIpos">.DLL-Format-Ipos-Programm</param>
		/// <param name="dbZähl">Zähler der Übersetzung</param>
		/// <param name="dbNenn">Nenner der Übersetzung</param>
		/// <param name="lpEinheit">Angabe der Achseinheit (inc, 1/min...)</param>
		public void DisAssembler(
			IposAsmProgramm prog, //Rückgabe des Ipos-Quelltextes
			IposInfo pIpos, //Übergabe der Ipos-Programmstruktur
			double dbZähl, //Achsen-Übersetzungwert Zähler
			double dbNenn, //Achsen-Übersetzungwert Nenner
			string lpEinheit //Achsen-Einheit
			)
		{
			if (prog == null)
			{
				throw new DisAssemException("prog ist Null");
			}
			if (pIpos == null)
			{
				throw new DisAssemException("pIpos ist Null");
			}

			int i;
			short len;
			ushort wTemp;
			short ind;
			ushort wGotoerAkt;
			ushort wAddrAkt;
			ushort wAddrAlt;
			string szCode;
			IposAsmZeile pParseZeile;

			prog.Clear();
			// Negative ratios are treated like zero, giving 1/1 and "inc".
			if (dbNenn <= 0 || dbZähl <= 0)
			{
				pIpos.pOpnTab.Zähler = pIpos.pOpnTab.Nenner = 1;
				pIpos.pOpnTab.szEinheit = "inc";
			}
			else
			{
				pIpos.pOpnTab.szEinheit = lpEinheit;
				pIpos.pOpnTab.Zähler = dbZähl;
				pIpos.pOpnTab.Nenner = dbNenn;
			}

			// The label map starts at -1 (no label at that address); decoding fills it in for jump
			// targets.
			for (i = 0; i < pIpos.asHex2Mark.Length; i++)
				pIpos.asHex2Mark[i] = -1;
			for (i = 0; i < pIpos.awHex2Src.Length; i++)
				pIpos.awHex2Src[i] = 0;

			len = 1;
			wGotoerAkt = 0;
			wAddrAkt = 0;

			do
			{
				wTemp = pIpos.awProg[wAddrAkt];
				ind = pIpos.pOpnTab.OpCode2Ind(pIpos, (short)wAddrAkt);
				// Maps each word address to its output line index, used below to find the line
				// that receives a label.
				pIpos.awHex2Src[wAddrAkt] = wGotoerAkt;
				pIpos.anHex2Asm[wAddrAkt] = wGotoerAkt;
				wGotoerAkt++;
				if (ind == -1)
				{
					throw (new DisAssemException("ungültiges Ipos-Programm"));
				}
				// Each decoded line starts as 47 blanks so the label can later be placed at column
				// 2 without shifting the rest.
				szCode = new string(' ', 47);
				if (!pIpos.pOpnTab.FormatInterpreter(
					pIpos, 
					ind, 
					wAddrAkt, 
					ref szCode, 
					ref len, 
					OpnTab.FITYP.IT_DECOD))
					throw (new DisAssemException("ungültiges Ipos-Programm"));
				pParseZeile = new IposAsmZeile(ind, szCode);
				pParseZeile.OpCode = pIpos.pOpnTab.Tab[ind].bOpCode;
				pParseZeile.SubCode = (byte)(wTemp >> 8);
				prog.Add(pParseZeile);
				wAddrAlt = wAddrAkt;
				// The address advances by the entry's word count, so multi-word instructions are
				// stepped over as a whole.
				wAddrAkt += pIpos.pOpnTab.Tab[ind].bWLen;
				// When the next instruction would start within two words of the program end, an
				// END opcode is written over the current word, so the loop stops on its next pass.
				if (wAddrAkt > LEN_HEXPROG - 2)
				{
					wAddrAkt = wAddrAlt;
					pIpos.awProg[wAddrAkt] = OPC_END;
				}
			}			
			while (wTemp != OPC_END);
		
			pIpos.wLenHexProg = wAddrAkt;

			string szMarke;
			IposAsmZeile tempZeile;
			for (i = 0; i < pIpos.wLenHexProg; i++)
			{
				if ((ind = pIpos.asHex2Mark[i]) != -1)
				{
					// Labels are "M", the number padded to three characters, then a colon, e.g.
					// label 7 becomes "M7  :", five characters in all.
					szMarke = "M" + ind.ToString().PadRight(3, ' ') + ":";
					tempZeile = prog[pIpos.awHex2Src[i]];
					// The label overwrites as many blanks as it is long, keeping the line width
					// unchanged.
					tempZeile.Text = tempZeile.Text.Substring(0, 2) + szMarke + tempZeile.Text.Substring(2 + szMarke.Length);
				}
			}

			// A label set beyond the decoded length points to a jump target past the program end,
			// so the program is rejected.
			for (i = pIpos.wLenHexProg; i < pIpos.asHex2Mark.Length; i++)
			{
				if (pIpos.asHex2Mark[i] != -1)
				{
					throw (new DisAssemException("ungültiges Ipos-Programm (Sprünge)"));
				}
			}
		}
		/// <summary>
		/// lässt einen ASM-Quelltext in ein Ipos-Programm im .DLL-Format umwandeln
		/// </summary>
		/// <param name="pIpos">Resultat</param>
		/// <param name="prog">ASM-Ipos-Programm</param>
		/// <param name="zähler">für Achsübertragungsverhältnis</param>
		/// <param name="nenner">für Achsübertragungsverhältnis</param>
		public void Assembler(
			IposInfo pIpos, //Übergabe der Ipos-Programmstruktur
			IposAsmProgramm prog, //Übergabe des Ipos-Quelltextes 
			int zähler, //Achsen-Übersetzungwert Zähler
			int nenner //Achsen-Übersetzungwert Nenner
			)
		{
			// Pass one walks all lines but the last and records label addresses and line mapping;
			// pass two encodes them.
			pIpos.pOpnTab.Zähler = zähler;
			pIpos.pOpnTab.Nenner = nenner;
			pIpos.wLenHexProg = 0;
			int i;
			for (i = 0; i < pIpos.asHex2Mark.Length; i++)
				pIpos.asHex2Mark[i] = -1;
			for (i = 0; i < pIpos.awHex2Src.Length; i++)
				pIpos.awHex2Src[i] = 0;

			ushort wAddrAkt = 0;
			short ind;
			int maxzeile;
			int ziel;
			int zeile = 0;

			// Loop nesting is limited to 20 levels; deeper nesting overruns this array.
			short[] loopbeg = new short[20];

			IposAsmZeile pParseZeile;
			for(;zeile < prog.Count - 1;zeile++)
			{
				pParseZeile = prog[zeile];
				ind = pIpos.pOpnTab.OpCode2Ind(pParseZeile);
				if (ind < 0 || ind >= pIpos.pOpnTab.Tab.Length)
				{
					pIpos.wErrorLine = (ushort)(zeile + 1);
					pIpos.bErrorNr = RET.ASS_BEF_UNDEF;
					throw new AssemException(RET.ASS_BEF_UNDEF, zeile + 1);
				}
				pIpos.awHex2Src[wAddrAkt] = (ushort) zeile;
				// A line with "M" at column 2 defines a label whose number is the next three
				// characters, e.g. "  M12 :" gives 12; opcode 27 is excluded.
				if (pParseZeile.Text[2] == 'M' && pParseZeile.OpCode != 27)
				{
					ziel = Convert.ToInt32(pParseZeile.Text.Substring(3, 3));
					// A label number already in the map means the same label was defined twice.
					for (maxzeile = 0; maxzeile < pIpos.asHex2Mark.Length; maxzeile++)
						if (pIpos.asHex2Mark[maxzeile] == ziel)
							break;
					if (maxzeile < pIpos.asHex2Mark.Length)
					{
						pIpos.wErrorLine = (ushort)(zeile + 1);
						pIpos.bErrorNr = RET.ASS_DOPPEL_MARKE;
						throw new AssemException(RET.ASS_DOPPEL_MARKE, zeile + 1);
					}
					pIpos.asHex2Mark[wAddrAkt] = (short) ziel;
				}
				// Lines with ';' at column 2 are comments and take no program words.
				if (pParseZeile.Text[2] != ';')
				{
					wAddrAkt = (ushort) (wAddrAkt + pIpos.pOpnTab.Tab[ind].bWLen);
					// The program must stay below LEN_HEXPROG words, e.g. under 4096 for variant
					// A.
					if (wAddrAkt >= LEN_HEXPROG)
					{
						pIpos.wErrorLine = (ushort)(zeile + 1);
						pIpos.bErrorNr = RET.ASS_PROG_GT;
						throw new AssemException(RET.ASS_PROG_GT, zeile + 1);
					}
				}
			}			
			// The last line is not coded, but a label on it marks the end address.
			if (zeile < prog.Count && prog[zeile].Text[2] == 'M')
				pIpos.asHex2Mark[wAddrAkt] = Convert.ToInt16(prog[zeile].Text.Substring(3, 3));
			// The line index after the last coded line is stored at the end address as well.
			pIpos.awHex2Src[wAddrAkt] = (ushort) zeile;
			bool fEndOccur = false;
			wAddrAkt = 0;
			// With one line or none, no encoding happens and only an END word is written.
			if (prog.Count > 1)
			{
				short loopstak = -1;
				for (zeile = 0; zeile < prog.Count - 1; zeile++)
				{
					string tempstr = prog[zeile].Text;
					if (tempstr[2] != ';')
					{
						ind = pIpos.pOpnTab.OpCode2Ind(prog[zeile]);
						if (ind == -1)
						{
							pIpos.bErrorNr = RET.ASS_OP_ILL;
							pIpos.wErrorLine = (ushort)(zeile + 1);
							throw new AssemException(RET.ASS_OP_ILL, zeile + 1);
						}
						short len = 0;
						// Encoding writes the instruction words into awProg at wAddrAkt, which the
						// STORE checks below read.
						if (!pIpos.pOpnTab.FormatInterpreter(
							pIpos, 
							ind, 
							wAddrAkt, 
							ref tempstr, 
							ref len, 
							OpnTab.FITYP.IT_ENCOD))
						{
							pIpos.wErrorLine = (ushort)(zeile + 1);
							throw new AssemException(RET.ASS_FORMAT_ILL, zeile + 1);
						}
						switch (pIpos.pOpnTab.Ind2OpCode(ind))
						{
							case OPC_LOOPBEG:
								loopstak += 1;
								// Stores the 1-based line of each open loop so an unclosed loop
								// can be reported at its start.
								loopbeg[loopstak] = (short) (zeile + 1);
								break;
							case OPC_LOOPEND:
								if (loopstak < 0)
								{
									pIpos.bErrorNr = RET.ASS_LOOPB_MIS;
									pIpos.wErrorLine = (ushort)(zeile + 1);
									throw new AssemException(RET.ASS_LOOPB_MIS, zeile + 1);
								}
								loopstak--;
								break;
							case OPC_STORE:
								// For STORE the high byte of the first word must be non-zero, and
								// adding it to the second or third word must not exceed
								// ANZ_IPOSVARS.
								if ((pIpos.awProg[wAddrAkt] >> 8) == 0)
								{
									pIpos.bErrorNr = RET.ASS_OP_LT;
									pIpos.wErrorLine = (ushort)(zeile + 1);
									throw new AssemException(RET.ASS_OP_LT, zeile + 1);
								}
								if ((pIpos.awProg[wAddrAkt] >> 8) + pIpos.awProg[wAddrAkt + 1] > ANZ_IPOSVARS)
								{
									pIpos.bErrorNr = RET.ASS_OP_GT;
									pIpos.wErrorLine = (ushort)(zeile + 1);
									throw new AssemException(RET.ASS_OP_GT, zeile + 1);
								}
								if ((pIpos.awProg[wAddrAkt] >> 8) + pIpos.awProg[wAddrAkt + 2] > ANZ_IPOSVARS)
								{
									pIpos.bErrorNr = RET.ASS_OP_GT;
									pIpos.wErrorLine = (ushort)(zeile + 1);
									throw new AssemException(RET.ASS_OP_GT, zeile + 1);
								}
								break;
						}
						if (pIpos.pOpnTab.Ind2OpCode(ind) == OPC_END)
						{
							fEndOccur = true;
						}
						wAddrAkt = (ushort) (wAddrAkt + pIpos.pOpnTab.Tab[ind].bWLen);
						if (wAddrAkt >= LEN_HEXPROG)
						{
							pIpos.wErrorLine = (ushort)(zeile + 1);
							pIpos.bErrorNr = RET.ASS_PROG_GT;
							throw new AssemException(RET.ASS_PROG_GT, zeile + 1);
						}
					}
				}
				// A loop still open after the last line reports the innermost unclosed start line.
				if (loopstak > -1)
				{
					pIpos.wErrorLine = (ushort) loopbeg[loopstak];
					pIpos.bErrorNr = RET.ASS_LOOPE_MIS;
					throw new AssemException(RET.ASS_LOOPE_MIS, loopbeg[loopstak]);
				}
			}
			// END is appended only when the source has none, so the result always ends in END.
			if (!fEndOccur)
				pIpos.awProg[wAddrAkt++] = OPC_END;
			pIpos.wLenHexProg = wAddrAkt;
		}
		#endregion
	}
}
