using System;

namespace IXSATO.Utilities
{
    /// <summary>
    /// Less useful Util Functions for .NET
    /// </summary>
    public abstract class UtilsNet
    {
        // Helpermethods für Word, DWord, Byte ----------------------
        public static UInt16 HiWord(UInt32 dw)
        {
            // Upper 16 bits, e.g. 0x12345678 gives 0x1234.
            return (UInt16)((dw >> 16) & 0xFFFF);
        }

        public static UInt16 LoWord(UInt32 dw)
        {
            return (UInt16)(dw & 0xFFFF);
        }

        public static byte HiByte(UInt16 w)
        {
            return (byte)((w >> 8) & 0xFF);
        }

        public static byte LoByte(UInt16 w)
        {
            return (byte)(w & 0xFF);
        }

        /// <summary>
        /// Combines two bytes, e.g. lo 0x78 and hi 0x56 give 0x5678.
        /// </summary>
        public static UInt16 MakeWord(byte lo, byte hi)
        {
            return (UInt16)((hi << 8) | lo);
        }

        public static UInt32 MakeDWord(UInt16 lo, UInt16 hi)
        {
            // Both words promote to int before shifting, e.g. lo 0x5678 and hi 0x1234 give
            // 0x12345678.
            return (UInt32)((hi << 16) | lo);
        }

        /// <summary>
        /// Returns an empty string for null input or a negative pos; pos at or past the length
        /// throws.
        /// </summary>
        public static string StringReplaceAt(string eing, int pos, char zei)
        {
            if (eing == null)
                return "";
            if (pos < 0)
                return "";

            char[] temp = eing.ToCharArray();
            temp[pos] = zei;         
            return new String(temp);
        }

        /// <summary>
        /// Keeps the first pos characters; returns empty for null or negative pos, and pos beyond
        /// the length throws.
        /// </summary>
        public static string StringCutAt(string eing, int pos)
        {
            if (eing == null)
                return "";
            if (pos < 0)
                return "";

            return eing.Substring(0, pos);
        }

        /// <returns>String bis zur ersten Null oder gesamten String, falls keine Null vorhaden ist</returns>
        public static string SchneideBeiNullAb(string s)
        {
            // Strings read from fixed-size buffers carry trailing zero padding that this removes.
            int ix = s.IndexOf('\0');
            string r;
            if (ix >= 0)
                r = s.Substring(0, ix);
            else
                r = s;
            return r;
        }
        /// <param name="reverse">Motorola</param>
        public static string GetStringOfValues(UInt32[] werte, bool reverse)
        {
            // Each value contributes four characters in ISO-8859-1, one per byte, so bytes map to
            // chars one to one.
            byte[] arr = new byte[werte.Length * 4];
            for (int i = 0; i < werte.Length; i++)
            {
                // reverse selects big-endian order, so the first character comes from the high
                // byte.
                byte[] temp = reverse ?
                    BitConverterMotorola.GetBytes(werte[i]) :
                    BitConverter.GetBytes(werte[i]);
                Array.Copy(temp, 0, arr, i * 4, 4);
            }
            // einfach den String mit der Anzahl der vorhandenen Werte zurückgeben
            string s = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(arr);

            // bei SmartTerminal ist die Angabe der reservierten Länge (LConnect) nicht enthalten. Dort wird bis zur ersten Null geschnitten
            // siehe Workflow 3.2.3
            return SchneideBeiNullAb(s);
        }

        /// <summary>
        /// Rounds the length up to whole values, e.g. 5 characters give 2 values with three zero
        /// bytes of padding.
        /// </summary>
        public static UInt32[] GetValuesOfString(string s, bool reverse)
        {
            // bei LConnect ist auf die Länge des Vektors aufzufüllen
            // nach (LConnect) ist jedoch im allgemeine auch noch TrimEnd nachgefragt
            // für Station Editor kann aufgefüllt auf Vektorlänge zurück kommen, was zurück gewandelt werden soll
            // für SmartTerminal kommt es geschnitten
            return GetValuesOfString(s, (s.Length + 3) / 4, reverse);
        }

        public static UInt32[] GetValuesOfString(string s, int numVals, bool reverse)
        {
            // Pads with zero characters to exactly numVals * 4; a longer string is not trimmed,
            // and extra characters are ignored.
            s = s.PadRight(numVals * 4, '\0');
            // ISO-8859-1 maps each character to one byte, so byte i*4 corresponds to character
            // i*4.
            byte[] arr = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(s);
            UInt32[] res = new UInt32[numVals];
            for (int i = 0; i < numVals; i++)
            {
                res[i] = reverse ?
                    BitConverterMotorola.ToUInt32(arr, i * 4) :
                    BitConverter.ToUInt32(arr, i * 4);
            }
            return res;
        }

    }
}
