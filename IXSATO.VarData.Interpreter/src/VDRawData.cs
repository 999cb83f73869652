using System;
using System.Collections;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Ein Datenblock einer VarData-Datei: die Werte des Blockkopfes und die Datenbytes.
	/// </summary>
	public class VDRawData
	{
		public int HeaderLenght;
		public int DataTyp;
		public int Granularity;
		public int Reserved;
		/// <summary>
		/// Anzahl der Einträge; der Block hält DataLenght * Granularity Bytes.
		/// </summary>
		public int DataLenght;
		public int StartAddress;
		/// <summary>
		/// Datenbytes als int, nie null.
		/// </summary>
		public ArrayList Data = new ArrayList();

		public VDRawData()
		{
		}

		public VDRawData(int headerLenght, int dataTyp, int granularity, int reserved, int dataLenght, int startAddress, ArrayList data)
		{
			SetAll(headerLenght, dataTyp, granularity, reserved, dataLenght, startAddress, data);
		}

		public void SetAll(int headerLenght, int dataTyp, int granularity, int reserved, int dataLenght, int startAddress, ArrayList data)
		{
			HeaderLenght = headerLenght;
			DataTyp = dataTyp;
			Granularity = granularity;
			Reserved = reserved;
			DataLenght = dataLenght;
			StartAddress = startAddress;
			Data = (data != null) ? data : new ArrayList();
		}
	}
}
