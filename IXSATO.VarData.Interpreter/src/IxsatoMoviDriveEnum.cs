/*
 * Holds one named enumeration as four parallel lists and maps a numeric value to its German,
 * English or French label. The position of the matching value picks the same position in the
 * chosen language list.
 */
using System;
using System.Collections;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Zusammenfassung für MoviDriveEnum.
	/// </summary>
	public class IXSATOMoviDriveEnum
	{
		public enum Enum_Lang {Deutsch, English, Francais};

		public string T_Enum;
		public ArrayList Deutsch;
		public ArrayList English;
		public ArrayList Francais;
		public ArrayList EnumValue;

		public IXSATOMoviDriveEnum(string sEnum, ArrayList alDeutsch, ArrayList alEnglish, ArrayList alFrancais, ArrayList alEnumValue)
		{
			T_Enum = sEnum;
			// The ArrayList copy constructor gives this object its own lists, so later changes to
			// the caller's lists do not reach it.
			Deutsch = new ArrayList(alDeutsch);
			English = new ArrayList(alEnglish);
			Francais = new ArrayList(alFrancais);
			EnumValue = new ArrayList(alEnumValue);
		}

		public string GetEnumText(Enum_Lang language, int enumVal)
		{
			string sEnumText = "-";
			int nIndex = -1;
			int nIndexTemp = 0;
			bool bConvert = true;

			// Linear search for the first entry whose stored value converts to enumVal. An entry
			// that fails conversion is skipped through bConvert, even though nIndexTemp still
			// holds an earlier value. Example: values "0", "1", "2" with enumVal 1 give index 1;
			// with no match the text stays "-".
			for(int i = 0; i < EnumValue.Count; i++)
			{
				try
				{
					nIndexTemp = System.Convert.ToInt32(EnumValue[i]);
				}
				catch
				{
					bConvert = false;
				}

				if(nIndexTemp == enumVal)
				{
					if(bConvert == true)
					{
						nIndex = i;
						break;
					}
				}
				bConvert = true;
			}

			if(nIndex >= 0)
			{
				switch(language)
				{
					case Enum_Lang.Deutsch:
						sEnumText = Deutsch[nIndex].ToString() ;
						break;
					case Enum_Lang.English:
						sEnumText = English[nIndex].ToString() ;
						break;
					case Enum_Lang.Francais:
						sEnumText = Francais[nIndex].ToString() ;
						break;
					
				}
			}
			return sEnumText;
		}


	}
}
