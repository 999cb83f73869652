using System;
using System.Collections;
using System.Text;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Inhaltsverzeichnis des Projektdaten-Blocks. Aufbau (Zahlen mit dem höherwertigen Byte
	/// zuerst): Anzahl Dateien (2 Bytes), dann je Datei: Typ (1), Kompression (1), Länge der
	/// Quelldatei (4), Datenlänge (4), Namenslänge (1), Name, Daten.
	/// </summary>
	public class PrjVInfo
	{
		public int AnzDateien;
		public ArrayList Dateien = new ArrayList();

		public PrjVInfo(byte[] binData)
		{
			int pos = 0;
			AnzDateien = (int)Lies(binData, ref pos, 2);
			for (int i = 0; i < AnzDateien; i++)
			{
				PrjDatei datei = new PrjDatei();
				datei.Typ = (PrjDatei.DATEITYP)Lies(binData, ref pos, 1);
				datei.Kompr = (PrjDatei.KOMPRTYP)Lies(binData, ref pos, 1);
				datei.QuellLen = Lies(binData, ref pos, 4);
				uint datenLen = Lies(binData, ref pos, 4);
				int namensLen = (int)Lies(binData, ref pos, 1);
				datei.Name = Encoding.Default.GetString(binData, pos, namensLen);
				pos += namensLen;
				datei.abData = new byte[datenLen];
				Array.Copy(binData, pos, datei.abData, 0, datenLen);
				pos += (int)datenLen;
				Dateien.Add(datei);
			}
		}

		private static uint Lies(byte[] binData, ref int pos, int anzahl)
		{
			uint wert = 0;
			for (int i = 0; i < anzahl; i++)
				wert = (wert << 8) | binData[pos++];
			return wert;
		}
	}

	/// <summary>
	/// Eine Datei der Projektdaten.
	/// </summary>
	public class PrjDatei
	{
		public enum DATEITYP { Text = 0, Binaer = 1 }
		public enum KOMPRTYP { keine = 0, bzip2 = 1 }

		public DATEITYP Typ;
		public KOMPRTYP Kompr;
		/// <summary>
		/// Länge der unkomprimierten Datei.
		/// </summary>
		public uint QuellLen;
		public string Name = "";
		public byte[] abData = new byte[0];
	}
}
