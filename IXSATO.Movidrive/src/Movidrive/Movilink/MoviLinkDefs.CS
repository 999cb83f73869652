// Non-generated file
using System;


namespace IXSATO.Movidrive.Movilink
{
	public abstract class MoviLinkDefs
	{
		#region Defines für Movilink-Telegramme(mit Angabe bezogen auf das Offset im Paket)
		public struct Service
		{
			public Services bService;
			public UInt16 fShortCnf;
			public UInt16 wTargetAddress;
			public UInt16 wIndex;
			public UInt16 wDataLength;
			public UInt16 bTeleType;
			public byte[] abData;			// 10 byte
			public UInt16[] awPA;			// 10 Uints
			public UInt16[] awPE;			// 10 Uints
			public IntPtr fpbDataPointer;
			public EXT_ADDRESS_INFO ExtAddrInfo;
			public byte res1;
			public byte res2;
			public byte res3;
			public byte ucVersion;
			public byte ucSubIndex;
			public ERRORMSG Error;
			public byte[] pbData;
			private byte[] vorspann;			

			public static string GibEindeutigeAdresse( byte kanal, byte adr, byte ucSubchannel1, byte ucSubaddress1, byte ucSubchannel2, byte ucSubaddress2 )
			{
				return kanal.ToString("X2")+adr.ToString("X2")+ucSubchannel1.ToString("X2")+ucSubaddress1.ToString("X2")+ucSubchannel2.ToString("X2")+ucSubaddress2.ToString("X2");
			}
			
			public static string GibEindeutigeAdresse( byte kanal, byte adr )
			{
				return kanal.ToString("X2")+adr.ToString("X2")+"00000000";
			}

			public string EindeutigeAdresse
			{
				get
				{
					return Kanal.ToString("X2")+wTargetAddress.ToString("X2")+ExtAddrInfo.ToString();
				}
			}


			/// <summary>
			/// Gibt den Movilink-Kanal aus dem vorspann heraus bzw. stellt ihn im vorspann ein
			/// </summary>
			public byte Kanal
			{
				get
				{
					return vorspann[1];
				}
				set
				{
					vorspann[1] = value;
				}
			}

			public Int32 lWert
			{
				get
				{
					return System.BitConverter.ToInt32( abData, 0 );
				}
				set
				{
					Array.Copy( System.BitConverter.GetBytes(value), 0, abData, 0, 4 );
				}
			}

            public byte[] ByteWurst
            {
                get
                {
                    System.Collections.ArrayList array = new System.Collections.ArrayList();
                    array.AddRange( vorspann );

                    #region zusätzliche Felder für die MLP
                    array.AddRange( BitConverter.GetBytes((UInt16)bService ) );                            //  0 ..  2
                    array.AddRange(  BitConverter.GetBytes( fShortCnf ) );                                 //  2 ..  4
                    array.AddRange(  BitConverter.GetBytes(wTargetAddress) );                              //  4 ..  6
                    array.AddRange(  BitConverter.GetBytes( wIndex ) );                                    //  6 ..  8
                    array.AddRange(  BitConverter.GetBytes( wDataLength ) );                               //  8 .. 10
                    array.AddRange(  BitConverter.GetBytes( bTeleType ) );                                 // 10 .. 12
                   
                    array.AddRange( abData );                                                              // 12 .. 22
                    for( int i=0 ;i<awPA.Length ; i++ )
                        array.AddRange( BitConverter.GetBytes( awPA[i] ) );                                // 22 .. 42
                    for( int i=0 ;i<awPE.Length ; i++ )
                        array.AddRange( BitConverter.GetBytes( awPE[i] ) );                                // 42 .. 62
                    array.AddRange( System.BitConverter.GetBytes( (int)fpbDataPointer )  );                // 62 .. 66
                    #endregion

                    array.AddRange( ExtAddrInfo.ByteWurst );                                               // 66 .. 71

                    array.Add( res1 );                                                                     // 71 .. 72
                    array.Add( res2 );                                                                     // 72 .. 73
                    array.Add( res3 );                                                                     // 73 .. 74

                    array.Add( ucVersion );                                                                // 74 .. 75
                    array.Add( ucSubIndex );                                                               // 75 .. 76
                   
                    array.AddRange( Error.ByteWurst );                                                     // 76 .. 80
                    array.AddRange( pbData );                                                              // 80 ..

                    return (byte[])array.ToArray(typeof(byte)); 
                }
            }

            /// <summary>
            /// Konstruktor für Gerätedienste
            /// </summary>
            public Service( int offset, Services service, UInt16 adr, UInt16 index, byte subindex, int wert )
            {
                bService		    = service;
                fShortCnf			= 0;
                wTargetAddress	    = adr;
                wIndex			    = index;
                wDataLength		    = 0;
                bTeleType			= 0;
                abData			    = new byte[10];
                awPA				= new UInt16[10];
                awPE				= new UInt16[10];
                fpbDataPointer	    = System.IntPtr.Zero;
                ExtAddrInfo		    = new EXT_ADDRESS_INFO();
                res1				= res2 = res3 = 0;
                ucVersion		    = 0;
                ucSubIndex		    = subindex;
                Error			    = new ERRORMSG();
                vorspann			= new byte[offset];
                pbData			    = new byte[0];
                lWert               = wert;
            }

		}

		#endregion

		[Flags]
		public enum Bit : byte {
			Confirm					= 64,
			Toggle					= 32,
			Error					= 128,
		}

		#region MOVILINK-Fehlerinfo Konstanten
		public struct ERRORMSG
		{
			public byte bErrClass;
			public byte bErrCode;
			public byte bAddHi;
			public byte bAddLo;
			
			public ERRORMSG( byte bErrCl, byte bErrCo, byte bAddH, byte bAddL )
			{
				bErrClass = bErrCl;
				bErrCode = bErrCo;
				bAddHi = bAddH;
				bAddLo = bAddL;
			}

			public byte[] ByteWurst
			{
				get
				{
					byte[] pdata		= new byte[4];
					pdata[0]	= bErrClass;
					pdata[1]	= bErrCode;
					pdata[2]	= bAddHi;
					pdata[3]	= bAddLo;
					return pdata;
				}
			}
		}

		public enum Services : byte
		{
			MLS_OPEN_SESSION		              = 0,
			MLS_CLOSE_SESSION		              = 1,
			MLS_READ			                  = 2,
			MLS_WRITE			                  = 3,
			MLS_WRITE_VOLATILE		              = 4,
			MLS_GET_SCOPE		                  = 5,
			MLS_GET_MIN			                  = 6,
			MLS_GET_MAX			                  = 7,
			MLS_GET_DEFAULT		                  = 8,
			MLS_GET_SCALE		                  = 9,
			MLS_GET_ATTRIBUTE		              = 10,
			MLS_PD_TRANSFER		                  = 11,
			MLS_SET_PARAMETER		              = 12,
			MLS_GET_INFO			              = 13,
			MLS_GETDATAGRAM		                  = 14,
			MLS_SETDATAGRAM		                  = 15,
			MLS_GET_PARAMETER		              = 16,
			MLS_SCAN			                  = 17,
			MLS_DEVNET			                  = 18,
			MLS_IPOSDOWN		                  = 19,  // Intern
			MLS_NULLSERVICE		                  = 20,
			MLS_BYTEPASS		                  = 21,
			MLS_GET_EEPROM		                  = 22,
			MLS_ROUTE_NEXT_SESSION	              = 23,
			MLS_READVARIABLE		              = 24,
			MLS_WRITEVARIABLE		              = 25,
			MLS_TRACE			                  = 26,
			MLS_VARDATA_L2		                  = 27,
			MLS_IPOSDOWNVAR		                  = 28,  // Intern
			MLS_PRJDOWNVAR		                  = 29,  // Intern
			MLS_PRJUPVAR			              = 30,  // Intern
			MLS_SETBAUDRATE		                  = 31,
			MLS_GETBAUDRATE		                  = 32,
			MLS_GET_SERVSTAT                      = 33,
			MLS_RST_SERVSTAT		              = 34,
            MLS_DNET_BIO                          = 35
		}

        /// <summary>
        /// MLEC = MoviLink ErrorClass
        /// </summary>
        public enum MLEC : byte
        {
            MLEC_ERROR_FREE                       = 0x00,
            MLEC_MOVILINK                         = 0x05,
            MLEC_INVERTER                         = 0x08
        }


        #region MLER = MoviLink Error Code
		public enum MLER : byte {
			// Movilink Error Codes
			// vom MD
			MLER_ERROR_FREE					      = 0x00,

			// MD -> PC
			MLER_ILLEGAL_SERVICE			      = 0x01,
			MLER_NO_RESPONSE				      = 0x02,
			MLER_DIFF_ADDR					      = 0x03,
			MLER_DIFF_TYPE					      = 0x04,
			MLER_DIFF_INDEX					      = 0x05,
			MLER_DIFF_SERVICE				      = 0x06,
			MLER_DIFF_CHANNEL				      = 0x07,

			MLER_ILLEGAL_INDEX				      = 0x10,
			MLER_NOT_YET_IMPL				      = 0x11,
			MLER_READ_ONLY					      = 0x12,
			MLER_PARAM_BLOCKING				      = 0x13,
			MLER_SETUP_RUNS					      = 0x14,
			MLER_VALUE_LARGE				      = 0x15,
			MLER_VALUE_SMALL				      = 0x16,
			MLER_NO_HARDWARE				      = 0x17,
			MLER_INTERNAL_ERROR				      = 0x18,
			MLER_ONLY_S1					      = 0x19,
			MLER_ONLY_S2					      = 0x1A,
			MLER_PARAM_PROTECT                    = 0x1B,
			MLER_CTRL_INHIBIT				      = 0x1C,
			MLER_VALUE_INVALID				      = 0x1D,
			MLER_SETUP_STARTED				      = 0x1E,
			MLER_BUFFER_OVERFLOW			      = 0x1F,
			MLER_EOF						      = 0x21,
			MLER_COMM_ORDER					      = 0x22,
			// IPOS_Plus Errors
			MLER_IPOS_STOP_REQ				      = 0x23,
			MLER_AUTOSETUP					      = 0x24,
			MLER_TYPEPLATE_ERROR			      = 0x25,
		} // End of enum MLER;
        #endregion


		#region MOVILINK-Control-Bits
		public enum MLC : byte {
			MLC_NOCOM						      = (0),
			MLC_COM1					          = (1),
			MLC_COM2					          = (2),
			MLC_COM3					          = (3),
			MLC_COM4					          = (4),
			MLC_COM5					          = (5),
			MLC_COM6					          = (6),
			MLC_COM7					          = (7),
			MLC_COM8					          = (8),
			MLC_COM9					          = (9),
			MLC_COM10					          = (10),
			MLC_COM11					          = (11),
			MLC_COM12					          = (12),
			MLC_COM13					          = (13),
			MLC_COM14					          = (14),
			MLC_COM15					          = (15),
			MLC_COM16					          = (16),
			MLC_COM17					          = (17),
			MLC_COM18					          = (18),
			MLC_COM19					          = (19),
			MLC_COM20					          = (20),
		} // End of enum MLC;
		#endregion MOVILINK-Control-Bits

		public struct EXT_ADDRESS_INFO
		{
			public byte ucVersion;
			public byte ucSubchannel1;
			public byte ucSubaddress1;
			public byte ucSubchannel2;
			public byte ucSubaddress2;


			public override string ToString()
			{
				return ucSubchannel1.ToString("X2")+ucSubaddress1.ToString("X2")+ucSubchannel2.ToString("X2")+ucSubaddress2.ToString("X2");
			}

			public EXT_ADDRESS_INFO( byte[] movilinkWurst, int offset )
			{
				ucVersion	   = movilinkWurst[66+offset];
				ucSubchannel1  = movilinkWurst[67+offset];
				ucSubaddress1  = movilinkWurst[68+offset];
				ucSubchannel2  = movilinkWurst[69+offset];
				ucSubaddress2  = movilinkWurst[70+offset];
			}

			public EXT_ADDRESS_INFO( byte version, byte subc1, byte suba1, byte subc2, byte suba2 )
			{
				ucVersion		= version;
				ucSubchannel1	= subc1;
				ucSubaddress1	= suba1;
				ucSubchannel2	= subc2;
				ucSubaddress2	= suba2;
			}

			public byte[] ByteWurst
			{
				get
				{
					byte[] pdata		  = new byte[5];
					pdata[0]	= ucVersion;
					pdata[1]	= ucSubchannel1;
					pdata[2]	= ucSubaddress1;
					pdata[3]	= ucSubchannel2;
					pdata[4]	= ucSubaddress2;
					return pdata;
				}
			}
		} // End of struct EXT_ADDRESS_INFO;
		#endregion
	}
}
