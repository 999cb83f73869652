/*
 * Builds vd0 images in memory by chained calls: Bytes starts with the five-byte header, each Block
 * appends an eight-byte header and its data, Ende appends the end block, and MitCrc, also used by
 * Schreibe, adds the CRC only when the bytes are taken. Blocks stay in call order, and Bytes is
 * public so tests can patch or insert raw bytes between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IXSATO.Movidrive.LzwRle;

namespace Tests
{
    /// <summary>
    /// Builds .vd0 files: "VARP", 1, blocks of an 8-byte header and data, an end block, CRC.
    /// </summary>
    public class Vd0Datei
    {
        public readonly List<byte> Bytes = new List<byte>(Encoding.ASCII.GetBytes("VARP\x01"));

        public Vd0Datei Block(int typ, int granularitaet, int laenge, int adresse, byte[] daten)
        {
            // Marker 7, type, granularity, a zero, then length and address as 16-bit big-endian;
            // the casts drop bits above 16, so a length of 30 becomes 00 1E.
            Bytes.AddRange(new byte[] { 7, (byte)typ, (byte)granularitaet, 0, (byte)(laenge >> 8), (byte)laenge, (byte)(adresse >> 8), (byte)adresse });
            Bytes.AddRange(daten);
            return this;
        }

        public Vd0Datei Block(int typ, int granularitaet, int adresse, byte[] daten)
        {
            // The length counts units, not bytes: 8 bytes at granularity 4 give a length of 2.
            return Block(typ, granularitaet, daten.Length / granularitaet, adresse, daten);
        }

        public static byte[] Be32(params int[] werte)
        {
            List<byte> b = new List<byte>();
            foreach (int w in werte)
                b.AddRange(new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w });
            return b.ToArray();
        }

        public static byte[] Be16(params int[] werte)
        {
            List<byte> b = new List<byte>();
            foreach (int w in werte)
                b.AddRange(new byte[] { (byte)(w >> 8), (byte)w });
            return b.ToArray();
        }

        /// <summary>Ident block (type 100): 30 words, word 0 the device type.</summary>
        public Vd0Datei Ident(int geraetetyp)
        {
            int[] worte = new int[30];
            worte[0] = geraetetyp;
            return Block(100, 4, 30, 0, Be32(worte));
        }

        /// <summary>Project data: one bzip2-compressed text file.</summary>
        public Vd0Datei Projekt(string name, string text)
        {
            byte[] quelle = Encoding.ASCII.GetBytes(text);
            // The 600 spare bytes give bzip2 room when it packs a short text into more bytes than
            // it had.
            byte[] ziel = new byte[quelle.Length + 600];
            uint len = (uint)ziel.Length;
            LzwWrap.BZipCompress(ziel, ref len, quelle);
            List<byte> b = new List<byte>(Be16(1));
            b.AddRange(new byte[] { 0, 1 });
            b.AddRange(Be32(quelle.Length, (int)len));
            b.Add((byte)name.Length);
            b.AddRange(Encoding.ASCII.GetBytes(name));
            // BZipCompress set len to the packed size, so only those bytes are copied.
            for (int i = 0; i < len; i++)
                b.Add(ziel[i]);
            return Block(5, 1, 0, b.ToArray());
        }

        public Vd0Datei Ende()
        {
            Bytes.AddRange(new byte[] { 7, 0xFF, 0, 0, 0, 0, 0, 0 });
            return this;
        }

        public byte[] MitCrc()
        {
            byte[] ohne = Bytes.ToArray();
            // The CRC covers every byte before it and is appended high byte first.
            ushort crc = IXSATO.VarData.Interpreter.CRC16.CalcCRC16(ohne, ohne.Length);
            List<byte> b = new List<byte>(ohne);
            b.Add((byte)(crc >> 8));
            b.Add((byte)crc);
            return b.ToArray();
        }

        public string Schreibe()
        {
            string datei = Path.Combine(Path.GetTempPath(), "vdi" + Guid.NewGuid().ToString("N") + ".vd0");
            File.WriteAllBytes(datei, MitCrc());
            return datei;
        }
    }
}
