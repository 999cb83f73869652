/*
 * Reads a block-structured binary data file, or a byte list passed in directly, and sorts its
 * blocks into an XMLData object. ParseVDFile loads every file byte into an ArrayList and passes it
 * to ParseVDArray. ParseVDArray copies the list into the static C_VDArrayList and walks it with
 * the static cursor C_VDArrayCount through MyReadByte, so MyReadByte depends on ParseVDArray
 * having set both fields, and concurrent parses would share them. Each block has an 8-byte header
 * followed by Length*Granularity data bytes, and the type byte decides where the data is stored.
 * Format problems are reported through message boxes and a hex-dump dialog, and CheckVDHeader
 * separately checks only the first five bytes of a file.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using System.IO;


namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Has only static members; all parse state lives in the two static fields below, so no
	/// instance is needed.
	/// </summary>
	public class VDParse
	{
		

		//CONST: Fehlermeldungen im Parse
		public const int ERROR_FREE = 0;
		/// <summary>
		/// Values above zero are failure codes returned by CheckVDHeader, ParseVDFile and
		/// ParseVDArray.
		/// </summary>
		public const int FILE_NOT_EXIST_ERROR = 1;
		public const int HEADER_ERROR = 2;
		public const int FILE_NOT_COMPLETE_ERROR = 3;
		public const int CRC_ERROR = 4;
		public const int FILE_READ_ERROR = 5;
		public const int NO_EOF_IDENTIFIER_ERROR = 6;
		public const int FILE_FORMAT_ERROR = 7;
		public const int GRANULARITY_ERROR = 8;


		//CONST: Datenblöcke
		public const int DT_RESERVIERT = 0;
		/// <summary>
		/// Block type codes are compared with the header's type byte after its sbyte cast, so
		/// DT_EOF matches byte 0xFF and DT_OUT_OF_DATE matches 0xFE.
		/// </summary>
		public const int DT_GERAETEPARAMETER = 1;
		public const int DT_PARAMETERTABELLE = 2;
		public const int DT_EEPROM_LEISTUNGDTEIL = 3;
		public const int DT_EEPROM_STEUERKOPF = 4;
		public const int DT_PROJEKTDATEN = 5;
		public const int DT_KURVENDATEN = 6;
		public const int DT_TYPENSCHILDDATEN = 7;
		public const int DT_SCRATCH_PAD = 8;
		public const int DT_KURZMENUE_HANBEDIENGERAET = 9;
		public const int	DT_TEXTBEZEICHNUNGEN_IPOS_VARIABLEN = 10;
		public const int DT_IPOS_INFOBEREICH = 11;
		public const int	DT_CANOPEN_DATEN = 12;
    public const int DT_SCOPE_DATEN = 13; // V4.7.1.0
    public const int DT_TRACE_DATEN = 14; // V4.7.1.0

    /// <summary>
    /// Type 100 gets a fixed data length of 30 in ParseVDArray; types 99, 13 and 14 have no case of
    /// their own there and end up in UnkownData.
    /// </summary>
    public const int DT_UEBERTRAGUNG_FIRMWARE_HANBEDIENGERAET = 99;
    public const int DT_KENNZEICHNUNG_DATENSATZ_UMRICHTER = 100;
		public const int DT_EOF = -1;
		public const int DT_OUT_OF_DATE = -2;


		/// <summary>
		/// C_VDArrayList is the working copy of the bytes, with CRC bytes removed when a file
		/// prefix is present, and C_VDArrayCount is the next read index, which can run past Count
		/// because MyReadByte always advances it.
		/// </summary>
		public static ArrayList C_VDArrayList;
		public static int C_VDArrayCount;



		/// <summary>
		/// The checks run in a fixed order (short read, signature, format byte) and the file is
		/// closed on every return; File.OpenRead throws rather than returning a code when the file
		/// cannot be opened.
		/// </summary>
		public static int CheckVDHeader(string sFileName)
		{
			FileStream fsVarDataFile;
			byte[] Header = new byte[6];
			int BytesRead;


			//*****************
			fsVarDataFile = System.IO.File.OpenRead(sFileName); //Datei mit der angegebenen Pfad-Bezeichnung öffnen
			// A file shorter than five bytes makes Read return fewer bytes, which is reported as
			// FILE_READ_ERROR.
			BytesRead = fsVarDataFile.Read(Header,0,5); //Die ersten 5 Byte in Header aufnehmen
			if(BytesRead != 5) //Falls die vollen 5 Byte nicht gelesen werden konnten --> Fehler
			{
				fsVarDataFile.Close();
				return FILE_READ_ERROR; //Lese-Fehler
			}
			
			// The first four bytes must equal a fixed signature; any mismatch returns HEADER_ERROR
			// before the fifth byte is looked at.
			if(Header[0] != 86 || Header[1] != 65 || Header[2] != 82 || Header[3] != 80) //Überprüfen, ob obere 4 Byte VARP sind
			{
				fsVarDataFile.Close(); 
				return HEADER_ERROR; //Header-Fehler
			}

			if(Header[4] != 1) //Überprüfen, ob das fünfte Byte das VD_FORMAT_LOW_BYTE ist (Standard bei IXSATO VarData-Dateien)
			{
				fsVarDataFile.Close();
				return FILE_NOT_COMPLETE_ERROR;
			}
			
			fsVarDataFile.Close();
			//*****************

			return ERROR_FREE;
		}

		/// <summary>
		/// The existence test comes first so a missing file gives FILE_NOT_EXIST_ERROR instead of
		/// an exception; Header is passed as true because a file carries the 5-byte prefix and 2
		/// trailing CRC bytes.
		/// </summary>
		public static int ParseVDFile(string sFileName, ref XMLData VDData)
		{
			if(!System.IO.File.Exists(sFileName))
				return FILE_NOT_EXIST_ERROR;

			FileStream fsVarDataFile = System.IO.File.OpenRead(sFileName);
			int returnvalue;
			ArrayList VDArray = new ArrayList();
			// Each ReadByte result (0 to 255) is stored as a boxed int, so the list holds one
			// element per file byte.
			for(int i=0; i < fsVarDataFile.Length;i++)
			{
				VDArray.Add(fsVarDataFile.ReadByte());
			}

			fsVarDataFile.Close();

			returnvalue = ParseVDArray(VDArray, ref VDData, true);
			// Set after parsing, so it overrides the "ONLINE" name that the array parser would set
			// when Header is false.
			VDData.FileIdent.OriginalFileName = sFileName;
			return returnvalue;

		}

		/// <summary>
		/// With Header true the first 5 bytes are skipped and the last 2 are dropped; with Header
		/// false parsing starts at index 0 and the data is named "ONLINE".
		/// </summary>
		public static int ParseVDArray(ArrayList VDArray, ref XMLData VDData, bool Header)
		{
			int AllOk = ERROR_FREE;
			int OneByte; //Allzweck-Byte

			// HexFile receives the complete input, prefix and CRC included, because the CRC
			// removal below only changes the copy.
			VDData.HexFile.AddRange(VDArray);//V4.7.1.0 Hex-File in XML-Datei einfügen

			// Copying keeps RemoveRange from changing the caller's list.
			C_VDArrayList = new ArrayList(VDArray);

			int TransferedData = 0;
			int ld;
			int HeaderLenght;
			int DataTyp;
			int Granularity;
			int Reserved;

			int iOffset;
			int iLength_Low;
			int iLength_High;
			int Length;
			int iAddress_High;
			int iAddress_Low;
			int Address;
			ArrayList Data = new ArrayList();

			//Daten lesen
			int end = C_VDArrayList.Count;

			// end was taken before the CRC bytes are removed, so with a prefix the bounds tests
			// compare against a count two larger than the working list; reads beyond the list
			// return 0.
			if(Header)
			{
				// Offset 5 is both the first header position and the base for the 128-byte
				// alignment in the zero-length loop.
				iOffset = 5;
				C_VDArrayCount = iOffset;
				C_VDArrayList.RemoveRange(C_VDArrayList.Count-2,2); //CRC-Bytes entfernen
			}
			else
			{
				iOffset = 0;
				C_VDArrayCount = iOffset;
				VDData.FileIdent.OriginalFileName = "ONLINE";
			}

			while(true)
			{
				HeaderLenght = MyReadByte();

				// A header length of zero means no block starts here; the position is moved to the
				// next 5 + k*128 offset after the zero byte until a nonzero length byte is found or
				// the end is passed.
				while (HeaderLenght == 0)
				{
					ld = AllgFunktion.CalcOffset(C_VDArrayCount - 1, iOffset, 128);
					if(ld >= end)
					{
						string sCheckDebugger = "Datei enthält keinen 'End of File'-Datenblock!";
						DialogResult dlgResult = MessageBox.Show(Form.ActiveForm,sCheckDebugger,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
						// Closing the dialog while holding Shift returns ERROR_FREE and keeps the
						// blocks already stored; otherwise NO_EOF_IDENTIFIER_ERROR is returned.
						if((dlgResult == DialogResult.OK)&&(Control.ModifierKeys != Keys.Shift))
						{
							return NO_EOF_IDENTIFIER_ERROR;
						}
						else
						{
							return ERROR_FREE; //Das END_OF_FILE-Zeichen wurde zwar nicht gefunden,
							//es sind aber schon einige Daten vorhanden, also einen Return ERROR_FREE,
							//solange wieder einiges angezeigt wird!!!
						}
					}
					C_VDArrayCount = ld;
					HeaderLenght = MyReadByte();
				}

				// The sbyte cast turns 0xFF into -1 so the end block matches DT_EOF; every value
				// above 127 becomes negative.
				DataTyp = (sbyte) MyReadByte();

				Granularity = MyReadByte();

				Reserved = MyReadByte(); //Reserviertes Byte 

                // The length is stored high byte first, followed by the low byte.
                iLength_High = MyReadByte();
                iLength_Low = MyReadByte();

        // Types 7, 8, 10 and 11 compute high*256+low directly, e.g. high 1 and low 4 give 260;
        // type 100 ignores both bytes and uses 30; all others go through AddInts.
        switch (DataTyp)
        {
          case DT_TYPENSCHILDDATEN:
          case DT_SCRATCH_PAD:
          case DT_TEXTBEZEICHNUNGEN_IPOS_VARIABLEN:
          case DT_IPOS_INFOBEREICH:
            Length = iLength_High*256 + iLength_Low;
            break;
				  case DT_KENNZEICHNUNG_DATENSATZ_UMRICHTER:
					  Length = 30;
					  break;

				  default:
					  Length = AllgFunktion.AddInts(0, 0, iLength_High, iLength_Low);
					  break;
				}

                iAddress_High = MyReadByte();
                iAddress_Low = MyReadByte();
                
                Address = AllgFunktion.AddInts(0, 0, iAddress_High, iAddress_Low);


				// A frame is rejected if it has data but zero granularity, if its data would reach
				// end, if its header length is not 7, or if its type is 0; the end block is exempt
				// from the first two tests.
				if((Length > 0 && Granularity == 0 && DataTyp != -1) || 
					(Length*Granularity + C_VDArrayCount >= end && DataTyp != -1) || HeaderLenght != 7 || DataTyp == 0)
				{
					string sFormatError = "Fehlerhaftes Dateiformat!";
					// When several tests match, the later assignments win, so a bad header length
					// beats a too-long length, and an all-zero header after a length of 7 gets the
					// outdated-format text.
					if(Length + C_VDArrayCount >= end && DataTyp != -1 )
						sFormatError = "Datenlänge zu groß!";
					if(HeaderLenght != 7)
						sFormatError = "Ungültige Headerlänge!";
					if(HeaderLenght == 7 && DataTyp == 0 && Granularity == 0 && Length == 0 && Address == 0)
						sFormatError = "VarData-Datei enthält veraltetes Format!";
					MessageBox.Show(Form.ActiveForm,sFormatError,"Fehler",
									MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);

					// The header started 8 bytes before the cursor, since exactly 8 header bytes
					// have been read.
					string sHeaderText = GetHeaderInforamtion(C_VDArrayCount-8,HeaderLenght,
                        DataTyp,Granularity,iLength_High,iLength_Low,Address);
					// FrameEnd is the position right after the header, where parsing resumes if
					// the frame is skipped.
					int FrameEnd = C_VDArrayCount;

					ArrayList OneRow = new ArrayList();
					// Rounds down to a 16-byte row and steps back two rows, e.g. position 100
					// gives 96, then 64; near the start of the file the dump starts at 0.
					int StartPosDump = C_VDArrayCount/16;
					StartPosDump *= 16;
					StartPosDump -= 32; //32 Byte vor Fehlerhaftem Datenabschnitt anzeigen
					if(StartPosDump < 0)
						StartPosDump = 0;

					// After the 80-byte dump the read position is StartPosDump + 80; a skipped
					// frame puts it back after the frame.
					C_VDArrayCount = StartPosDump;
					// Positions beyond the data yield 0, so a dump near the end is padded with
					// zeros.
					for(int i=0;i<80;i++) //5 Zeilen a 16 Byte
					{
						OneRow.Add(MyReadByte());
					}

					vd0Dump MyMessageBox;
					MyMessageBox = new vd0Dump(OneRow,
											StartPosDump,
											"Auszug aus der Datei",
											sHeaderText);
					MyMessageBox.ShowDialog(Form.ActiveForm);

					// Only an all-zero header is skipped and parsing continues; any other bad
					// frame ends parsing with 0, and the blocks stored so far stay in VDData.
					if(HeaderLenght == 7 && DataTyp == 0 && Granularity == 0 && Length == 0 && Address == 0)
					{
						sFormatError = "Frame wird übersprungen!";
						MessageBox.Show(Form.ActiveForm,sFormatError,"Meldung",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						C_VDArrayCount = FrameEnd;
					}
					else
					{
						sFormatError = "Die bisher ausgelesenen Daten werden angezeigt!";
						MessageBox.Show(Form.ActiveForm,sFormatError,"Meldung",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						return 0;
					}
				}

				// A block with Length 0 is neither read nor stored unless it is the end block.
				if(Length > 0 || DataTyp == -1)
				{
					// A fresh list per block keeps stored blocks from sharing one data list.
					Data = new ArrayList();
					for(TransferedData = 0; TransferedData < Length*Granularity; TransferedData++)
					{
						OneByte = MyReadByte();
						Data.Add(OneByte);
					}

					// Types that go into lists (device parameters, parameter tables, shapes,
					// unknown) add one entry per block; the SetAll types call SetAll again on the
					// same member for each repeated block; types 0 and -2 are read and dropped.
					switch(DataTyp)
					{
						case DT_OUT_OF_DATE:
							break;
						case DT_RESERVIERT:
							break;
						case DT_GERAETEPARAMETER:
							VDRawData DevParam = new VDRawData(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);
							VDData.FileContent.DeviceParam.Add(DevParam);	
							break;
						case DT_PARAMETERTABELLE:
							VDRawData ParTabl = new VDRawData(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);
							VDData.FileContent.ParamTables.Add(ParTabl);	
							break;
						case DT_KURVENDATEN:
							VDRawData Kurven = new VDRawData(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);
							VDData.FileContent.Shapes.Add(Kurven);	
							break;
						case DT_KURZMENUE_HANBEDIENGERAET:
							VDData.FileContent.QuickMenu.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_CANOPEN_DATEN:
							VDData.FileContent.CANOpenData.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_KENNZEICHNUNG_DATENSATZ_UMRICHTER:
							VDData.FileContent.DeviceIdent.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_EOF:
							VDData.FileContent.EOF.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_PROJEKTDATEN:
							VDData.FileContent.ProjectData.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_EEPROM_LEISTUNGDTEIL:
							VDData.FileContent.PowerStack.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_EEPROM_STEUERKOPF:
							VDData.FileContent.ControlDevice.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_TYPENSCHILDDATEN:
							VDData.FileContent.TypSignData.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
						case DT_SCRATCH_PAD:
							VDData.FileContent.ScratchPad.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
            case DT_TEXTBEZEICHNUNGEN_IPOS_VARIABLEN:
							VDData.FileContent.TextIPOSVariables.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
            case DT_IPOS_INFOBEREICH:
							VDData.FileContent.IPOSInfoRegion.SetAll(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);	
							break;
            default:  //Unbekannte Datenblock herausgefunden!
							VDRawData Unkown = new VDRawData(HeaderLenght, DataTyp, Granularity, Reserved, Length, Address, Data);
							VDData.FileContent.UnkownData.Add(Unkown);	
							break;
					}
		
				}
		    // The loop ends after the end block, or once the cursor has passed end without one.
		    if(DataTyp == -1 || C_VDArrayCount > end)
		      break;
			}

			return AllOk;
		}

		/// <summary>
		/// Returns the byte at the cursor, or 0 once the cursor is past the list, and advances the
		/// cursor in both cases, so callers detect overrun by comparing C_VDArrayCount with end.
		/// </summary>
		public static int MyReadByte()
		{
			int temp;

			if(C_VDArrayList.Count > C_VDArrayCount)
			{
				temp = Convert.ToInt32(C_VDArrayList[C_VDArrayCount]);
			}
			else
			{
				temp = 0;
			}

			C_VDArrayCount += 1;

			return temp;
		}

		/// <summary>
		/// Builds the text shown in the dump dialog; types 7, 8, 9, 10 and 11 use high*256+low
		/// here, and the offset appears as eight hex digits followed by the decimal value, e.g. 300
		/// gives "0x0000012c (300)".
		/// </summary>
		public static string GetHeaderInforamtion(long lOffset, int HeaderLenght, int DataTyp, int Granularity, int DataLenHigh, int DataLenLow, int StartAdd)
		{
			string Header;
			int iDatalength;
      if(DataTyp == 9 || DataTyp == 7 || DataTyp == 8 || DataTyp == DT_TEXTBEZEICHNUNGEN_IPOS_VARIABLEN || DataTyp == DT_IPOS_INFOBEREICH)
				iDatalength = DataLenHigh*256 + DataLenLow;
			else
				iDatalength = AllgFunktion.AddInts(0, 0, DataLenHigh, DataLenLow);
			
			Header = "Fehlerhafter Header bei Offset 0x" + lOffset.ToString("x8") 
					+  " (" + lOffset.ToString() + ")" + "\r\n\r\n"; //offset Dateianfang
			Header += "Headerlänge:\t\t" + HeaderLenght + "\r\n"; //HeaderLenght
			Header += "Datentyp:\t\t\t" + DataTyp + "\r\n"; //DataTyp
			Header += "Granularität:\t\t" + Granularity + "\r\n"; //Granularity
			Header += "Datenlänge:\t\t" + iDatalength + "\r\n"; //DataLen
			Header += "Startadresse:\t\t" + StartAdd; //Startadresse

			return Header;
		}
	}
}
