/*
 * Verifies a checksum embedded in a parameter file. The byte overload runs a two-byte checksum,
 * seeded 0xFF/0xFF and built on the RR rotation, over the data through an ASCII "[CRC" marker. It
 * then compares the result with the four hex digits that follow. The filename overload reads the
 * file and delegates.
 */
using System;
using System.IO;

namespace IXSATO.Movidrive.Utilities
{
	public struct ParameterDateiInfo
	{
		public ParameterDateiInfo( IXSATO.Defines.IXSATODeviceType typ, ParameterDateiFormat format)
		{
			Format = format;
			Typ = typ;
		}

		public ParameterDateiFormat Format;
		public IXSATO.Defines.IXSATODeviceType Typ;
	}



	/// <summary>
	/// A class with some handy functions...
	/// </summary>
	public class MdxUtilsNet
	{
		/// <summary>
		/// Rotates right by bAnz bits, moving the low bit to the top on each pass; RR(0x01, 1) is
		/// 0x80, and a rotation by 4 swaps the nibbles.
		/// </summary>
		public static byte RR( byte bByte, byte bAnz )
		{
			for( byte i=0; i<bAnz; i++ )
			{
				byte b = (byte)(bByte & 0x01);
				bByte >>= 1;
				bByte |= (byte)(b << 7);
			}
			return bByte;
		}

		/// <summary>
		/// Checks the CRC16
		/// </summary>
		/// <param name="abData">the byte[] of the file to be checked</param>
		public static bool CheckCRC16( byte[] abData )
		{
			bool bRez = false;

			ushort CRC16 = 0;

			byte state = 0;
			byte ByteAlt, ByteNeu;
			byte B1, Chksum1 = 0xFF, Chksum2 = 0xFF;
	
			// Bytes join the sum only while state is below 5, which covers everything through the
			// marker. A mismatching byte resets the match without being retried as a new '['.
			for( int i=0; i<abData.Length; i++ )
			{
				short c=abData[i];
				switch (state)
				{ 
					case 0:
						if (c == 0x5B)	state++;		
						break;
					case 1:
						if (c == 0x43)	state++;		
						else			state=0;
						break;
					case 2:
						if (c == 0x52)	state++;		
						else			state=0;
						break;
					case 3:
						if (c == 0x43)	state++;		
						else			state=0;
						break;
					case 4:
						// Digits up to '9' subtract '0', and other digits subtract 7 more so that
						// 'A' to 'F' give 10 to 15; "1A2F" yields 0x1A2F.
						CRC16 = (UInt16)((c<=0x39) ? (c-'0') : (c-'0'-7) );
						state++;
						break;
					case 5:
						CRC16 <<= 4;
						CRC16 |= (UInt16)((c<=0x39) ? (c-'0') : (c-'0'-7) );
						state++;
						break;
					case 6:
						CRC16 <<= 4;
						CRC16 |= (UInt16)((c<=0x39) ? (c-'0') : (c-'0'-7) );
						state++;
						break;
					case 7:
						CRC16 <<= 4;
						CRC16 |= (UInt16)((c<=0x39) ? (c-'0') : (c-'0'-7) );

						// On little-endian hardware index 1 is the high byte, so Chksum1 must be
						// 0x1A and Chksum2 0x2F.
						if ( Chksum1 == System.BitConverter.GetBytes(CRC16)[1] && Chksum2 == System.BitConverter.GetBytes(CRC16)[0] )
							return true;
						else
							return false;
					default:
						break;
				}

				if (state<5)
				{
					//Prüfsumme errechnen
					ByteNeu = (byte)c;
					ByteAlt = Chksum1;

					B1		 = (byte) (MdxUtilsNet.RR( (byte)(ByteNeu ^ ByteAlt), 4 ) & 0x0F);
					Chksum1 = (byte) ( B1 ^ (ByteNeu ^ ByteAlt) );

					B1       = MdxUtilsNet.RR( Chksum1, 3);
					Chksum2 = (byte)(MdxUtilsNet.RR( B1, 1) ^ (B1 & 0x1F) ^ Chksum2);

					B1       = (byte)(((B1 & 0xE0)) ^  Chksum1);
					Chksum1 = Chksum2;
					Chksum2 = B1;
				}
			}
			// Reached when the data ends before the marker and its four digits are complete.
			return bRez;
		}

		/// <summary>
		/// überprüft die CRC16 eines Files über den Dateinamen
		/// </summary>
		/// <param name="filename">der Name des zu überprüfenden Files</param>
        public static bool CheckCRC16(string filename)
        {
            bool retVal = false;

            // Null, empty or missing names return false; read errors propagate, and the finally
            // block only closes the stream.
            if (filename == null)
                return false;

            if (!(filename.Length > 0))
                return false;

            if (!File.Exists(filename))
                return false;


            FileStream fs = null;

            try
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, (int)fs.Length);
               
                retVal = CheckCRC16(data);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return retVal;
        }


	}
}
