/*
 * Loads device parameter and enumeration descriptions from an XML file into two lists and answers
 * lookups on them. The constructor picks one of two XML layouts by device. MoviAxis and MC07B read
 * varList and varEnumList directly under device, while the other devices read them under
 * DeviceFunctionObject. Each layout has its own readers, which turn every accepted node into an
 * IxsatoMoviDriveParam or IXSATOMoviDriveEnum and append it. Lookups scan these lists in load
 * order and fall back to a shared placeholder parameter, or to a numeric or "-" text, when nothing
 * matches.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;


namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Zusammenfassung für IxsatoMoviDriveXmlFile.
	/// </summary>
	public class IxsatoMoviDriveXmlFile
	{
		/// <summary>
		/// Filled once by the constructor. GetParamByIndex returns the first entry in document
		/// order, so it returns the earlier of two entries with the same index and subindex.
		/// </summary>
		public ArrayList IxsatoMoviDriveParams;

		/// <summary>
		/// Enum definitions identified by their T_Enum name; GetEnumText uses the first one whose
		/// name matches.
		/// </summary>
		public ArrayList IxsatoMoviDriveEnums;

		/// <summary>
		/// Returned instead of null when no parameter matches, and appended to every list from
		/// GetParamArrayByIndex; its labels are "-" and its menu is -10.
		/// </summary>
		public IxsatoMoviDriveParam MDParamDummy;

		public enum Device{MDX_A = 0, MDX_B = 1, MC07 = 2, MC07B=3, MoviAxis=4};

		/// <summary>
		/// Read only by GetParamArrayByIndex, to stop after the first MoviAxis match.
		/// </summary>
		Device DeviceType;

		public IxsatoMoviDriveXmlFile(string sXmlFile, Device device)		
		{
			IxsatoMoviDriveEnums = new ArrayList();
			IxsatoMoviDriveParams = new ArrayList();
			MDParamDummy = new IxsatoMoviDriveParam(0,0,-10,"-","-","-","<>",0,0);

			DeviceType = device;

			// A missing file is not an error: both lists stay empty and every lookup returns the
			// placeholder or default text. Exceptions from Load are not caught here and reach the
			// caller.
			if(File.Exists(sXmlFile))
			{
				XmlNode MovidriveParams, MovidriveEnums;
				XmlDocument Xmldoc = new XmlDocument();
				Xmldoc.Load(sXmlFile);

				// MoviAxis and MC07B share the flat layout; MDX_A, MDX_B and MC07 use the nested
				// one.
				if(device == Device.MoviAxis || device == Device.MC07B)
				{			
					MovidriveParams = Xmldoc.SelectSingleNode("device/varList");
					if(MovidriveParams != null)
					{
						SetMoviAxisParams(MovidriveParams);
					}

					MovidriveEnums = Xmldoc.SelectSingleNode("device/varEnumList");
					if(MovidriveEnums != null)
					{
						SetMoviAxisEnums(MovidriveEnums);
					}
				}
				else
				{
					MovidriveParams = Xmldoc.SelectSingleNode("device/DeviceFunctionObject/varList");
					if(MovidriveParams != null)
					{
						SetStandardParams(MovidriveParams);
					}
		
					MovidriveEnums = Xmldoc.SelectSingleNode("device/DeviceFunctionObject/varEnumList");
					if(MovidriveEnums != null)
					{
						SetStandardEnums(MovidriveEnums);
					}
				}
			}
		}


		private bool AddParam(int nIndex, int nSubIndex, int nMenu, string sDeut, string sEngl, string sFranz, string sEnum, double dShellScaling, double dOffset)
		{
			IxsatoMoviDriveParam MD_Param = new IxsatoMoviDriveParam(nIndex, nSubIndex, nMenu, sDeut, sEngl,sFranz, sEnum, dShellScaling, dOffset);
			IxsatoMoviDriveParams.Add(MD_Param);		
			return true;
		}

		public IxsatoMoviDriveParam GetParamByIndex(int nIndex, int nSubIndex)
		{
			foreach(IxsatoMoviDriveParam MD_Param in IxsatoMoviDriveParams)
			{
				if(MD_Param.Index == nIndex && MD_Param.SubIndex == nSubIndex)
				{
					return MD_Param;
				}
			}
			return MDParamDummy;
		}

		/// <summary>
		/// Returns every parameter with the given index and subindex, followed by MDParamDummy, so
		/// the list is never empty and its last item is always the placeholder. For MoviAxis at
		/// most one real match is kept, so one hit gives a two-item list.
		/// </summary>
		public ArrayList GetParamArrayByIndex(int nIndex, int nSubIndex)
		{
			ArrayList alParams = new ArrayList();
			
			for(int i = 0; i < IxsatoMoviDriveParams.Count; i++)
			{
				IxsatoMoviDriveParam MD_Param = (IxsatoMoviDriveParam)IxsatoMoviDriveParams[i];

				if(MD_Param.Index == nIndex && MD_Param.SubIndex == nSubIndex)
				{	
					alParams.Add(MD_Param);
					// merker:MoviAxis hat mehrere Parameter mit gleichem Index, der SubIndex wird zum 
					// addieren des Index verwendet, d.H in diesem Fall sollte die Liste NUR EINEN Eintrag ANZEIGEN!
					if(DeviceType == Device.MoviAxis)
					{
						break;
					}
				}
			}
			alParams.Add(MDParamDummy);
			return alParams;
		}

		/// <summary>
		/// Takes the first parameter in the menu and drops the "NNN " prefix that GetMenuNumber
		/// parses, where the label has one. Codes other than "GB", "D" and "F" fall back to
		/// English, and "-" is returned when nothing matches.
		/// </summary>
		public string GetMenuText(int nMenu, string sLang)
		{
			string sMenuText = "-";

			foreach(IxsatoMoviDriveParam MD_Param in IxsatoMoviDriveParams)
			{
				if(MD_Param.Menu == nMenu)
				{
					switch(sLang)
					{
						case "GB":
							sMenuText = MD_Param.Engl;
							break;
						case "D":
							sMenuText = MD_Param.Deut;
							break;
						case "F":
							sMenuText = MD_Param.Franz;
							break;
						default:
							sMenuText = MD_Param.Engl;
							break;
					}
					if(GetMenuNumber(sMenuText) >= 0)
						sMenuText = sMenuText.Substring(4);
					break; // aus der Schleife
				}
			}
			return sMenuText;
		}

		/// <summary>
		/// Finds the enum by name and maps lang to a language list; any language other than Deutsch
		/// and Francais is read as English. If no enum has that name, the value itself comes back
		/// as text, so 7 gives "7". If the enum exists but lacks the value, its GetEnumText yields
		/// "-".
		/// </summary>
		public string GetEnumText(Language lang, string sEnum, int EnumValue)
		{
			string sState  = EnumValue.ToString();
			IXSATOMoviDriveEnum.Enum_Lang sprache;

			for(int i=0; i<IxsatoMoviDriveEnums.Count; i++)
			{
				IXSATOMoviDriveEnum md_enum = (IXSATOMoviDriveEnum)IxsatoMoviDriveEnums[i];
				if(sEnum == md_enum.T_Enum)
				{
					switch(lang)
					{
						case Language.Deutsch:
							sprache = IXSATOMoviDriveEnum.Enum_Lang.Deutsch;
							break;
						case Language.Francais:
							sprache = IXSATOMoviDriveEnum.Enum_Lang.Francais;
							break;
						default:
							sprache = IXSATOMoviDriveEnum.Enum_Lang.English;
							break;
					}
					sState = md_enum.GetEnumText(sprache, EnumValue);
					break;
				}
			}

			return sState;
		}

		/// <summary>
		/// Reads the nested layout. Each child of varList is one parameter whose name attribute,
		/// minus its first character, holds the index, so "x100" gives 100. Labels come from label
		/// children by xml:lang, the enum reference from type, and the scaling from
		/// shellscalingfactor. Subindex and offset stay 0 for every entry.
		/// </summary>
		private bool SetStandardParams(XmlNode MovidriveParams)
		{
			string sIndex;
			string sDeutsch;
			string sEnglish;
			string sFranzosisch;
			string sEnumText;
			double dShellScaling;
			double dOffset = 0.0;
			int nMenu;
			int nIndex;
			int nSubIndex = 0; // da bei Stanard immer nur ein Eintrag im Menu steht, kann der Index immer Null sein

			XmlNode node;

			node = MovidriveParams.FirstChild;

			while (node != null)
			{
				try
				{
					sIndex = node.Attributes.GetNamedItem("name").Value.Substring(1);
				}
				catch
				{
					sIndex = "";
				}

				try
				{
					nIndex = System.Convert.ToInt32(sIndex);
				}
				catch
				{
					nIndex = -1;
				}

				// Nodes without a usable index are skipped; a parsed value of -1 is treated the
				// same as a missing one.
				if(nIndex != -1 && sIndex != "")
				{
					// These defaults remain when the matching child is absent; a later child of
					// the same kind overwrites an earlier one.
					sDeutsch = "-";
					sEnglish = "-";
					sFranzosisch = "-";
					sEnumText = "<>";
					dShellScaling = 0.0;
					
					XmlNode child;
					child = node.FirstChild;

					while(child != null)
					{
						string lname = child.LocalName.ToLower();

						switch(lname)
						{
							case "label":
							{
								string strLang;
								try
								{
									strLang = child.Attributes.GetNamedItem("xml:lang").Value.ToString();
								}
								catch
								{
									strLang = "";
								}
								// Codes are compared in lower case, so "DE" and "de" both match;
								// any other code is ignored.
								strLang = strLang.ToLower();
								if(strLang == "de")
								{
									sDeutsch = child.InnerText;
								}
								if(strLang == "en-us")
								{
									sEnglish = child.InnerText;
								}
								if(strLang == "fr")
								{
									sFranzosisch = child.InnerText;
								}
								break;
							}
							case "type":
							{
								try
								{
									sEnumText =  child.Attributes.GetNamedItem("var_enum_ref").InnerText; 
								}
								catch
								{
									sEnumText = "<>";
								}
								break;
							}
							case "shellscalingfactor":
							{
								try
								{
									// The element holds a decimal exponent, and the factor is ten
									// to its negative power, so 3 gives 1/10^3 = 0.001. Missing or
									// non-numeric text leaves 0.0.
									dShellScaling =  1 / Math.Pow(10, System.Convert.ToInt32((child.InnerText)));
								}
								catch
								{
									dShellScaling = 0.0;
								}
								break;
							}
						
						}					
						child = child.NextSibling;
					}
				
					// The menu number comes from the German label only; a label without a leading
					// three-digit number and a space stores a negative code.
					nMenu = GetMenuNumber(sDeutsch);
					AddParam(nIndex, nSubIndex, nMenu, sDeutsch, sEnglish, sFranzosisch, sEnumText, dShellScaling, dOffset);
				}				
				node = node.NextSibling;
			}
			return true;
		}
		
		/// <summary>
		/// Reads the flat MoviAxis layout, where Index and SubIndex are attributes and the labels,
		/// enum reference and scaling factors are child elements. Menu is 0 for every entry read
		/// here.
		/// </summary>
		private bool SetMoviAxisParams(XmlNode MovidriveParams)
		{
			XmlNode node;
			
			string sIndex;
			string sSubIndex;
			string sDeutsch;
			string sEnglish;
			string sFranzosisch;
			string sEnumText;
			double dNumerator;
			double dDenominator;
			double dShellScaling;
			double dOffset;
			int nMenu = 0;
			int nIndex;
			int nSubIndex;
			
			node = MovidriveParams.FirstChild;

			while (node != null)
			{
				try
				{
					sIndex = node.Attributes.GetNamedItem("Index").Value;
				}
				catch
				{
					sIndex = "";
				}

				try
				{
					nIndex = System.Convert.ToInt32(sIndex);
				}
				catch
				{
					nIndex = -1;
				}

				try
				{
					sSubIndex = node.Attributes.GetNamedItem("SubIndex").Value; // Dies ist kein gleichbedeutender EPOS-Index
				}
				catch
				{
					// A missing SubIndex counts as 0, while a non-numeric one becomes -1 and the
					// entry is still stored.
					sSubIndex = "0";
				}

				try
				{
					nSubIndex = System.Convert.ToInt32(sSubIndex);
				}
				catch
				{
					nSubIndex = -1;
				}

				if(nIndex != -1 && sIndex != "")
				{
					sDeutsch = "-";
					sEnglish = "-";
					sFranzosisch = "-";
					sEnumText = "<>";
					dShellScaling = 0.0;
					dOffset = 0;
					dNumerator = 0;
					dDenominator = 0;
					XmlNode child;
					child = node.FirstChild;

					while(child != null)
					{
						string lname = child.LocalName.ToLower();

						switch(lname)
						{
							case "lang_de":
							{
								sDeutsch = child.InnerText;
								break;
							}
							case "lang_en":
							{
								sEnglish = child.InnerText;
								break;
							}
							case "lang_fr":
							{
								sFranzosisch = child.InnerText;
								break;
							}
							case "var_enum_ref":
							{
								sEnumText = child.InnerText;
								break;
							}
							case "numeratorfactor":
							{
								try
								{
									// Invariant culture makes "0.5" parse the same under every
									// system locale; unparseable text gives 0.0.
									dNumerator =  Convert.ToDouble(child.InnerText, System.Globalization.CultureInfo.InvariantCulture);
								}
								catch
								{
									dNumerator = 0.0;
								}
								break;
							}
							case "denominatorfactor":
							{
								try
								{
									dDenominator =  Convert.ToDouble(child.InnerText, System.Globalization.CultureInfo.InvariantCulture);
								}
								catch
								{
									dDenominator = 0.0;
								}
								break;
							}
							case "offset":
							{
								try
								{
									dOffset =  Convert.ToDouble(child.InnerText, System.Globalization.CultureInfo.InvariantCulture);
								}
								catch
								{
									dOffset = 0.0;
								}
								break;
							}
						}					
						child = child.NextSibling;
					}
					// A missing or zero denominator gives scaling 1 instead of an infinite or
					// undefined quotient. Otherwise 1 and 1000 give 0.001. The nested layout
					// defaults to 0.0 instead.
					if(dDenominator == 0)
					{
						dShellScaling = 1;
					}
					else
					{
						dShellScaling =dNumerator/dDenominator;
					}
					
					AddParam(nIndex, nSubIndex, nMenu, sDeutsch, sEnglish, sFranzosisch, sEnumText, dShellScaling, dOffset);
				}				
				node = node.NextSibling;
			}
			return true;
		}


		/// <summary>
		/// Each named node becomes one IXSATOMoviDriveEnum whose four lists are parallel, with one
		/// entry per child in document order.
		/// </summary>
		private bool SetMoviAxisEnums(XmlNode MoviAxisEnums)
		{
			XmlNode node;
			string sEnum;

			node = MoviAxisEnums.FirstChild;

			while (node != null) // enums
			{
				ArrayList DeutschEnums = new ArrayList();
				ArrayList EnglishEnums = new ArrayList();
				ArrayList FranzoEnums = new ArrayList();
				ArrayList EnumValues = new ArrayList();

				/*	<varEnums name="FSTATE_T">
						<varEnum Value="0">
							<lang_de>Parameter-Einstellung</lang_de>
							<lang_en>Parameter setting</lang_en>
							<lang_fr>Parameter-Einstellung-fr</lang_fr>
						</varEnum>
						<varEnum Value="1">
							....
						</varEnum>
						.
						.
						.
					</varEnums>*/

				try
				{
					sEnum = node.Attributes.GetNamedItem("name").Value;
				}
				catch
				{
					sEnum = "";
				}

				if(sEnum != "")
				{		
					string sDeutsch;
					string sEnglish;
					string sFranzosisch;
					string sNumber;

					XmlNode child;
					child = node.FirstChild;

					while(child != null)
					{
						sDeutsch = "-";
						sEnglish = "-";
						sFranzosisch = "-";
						sNumber = "-1";

						try
						{
							// An entry without a Value attribute keeps "-1", so a lookup for -1
							// can match it.
							sNumber = child.Attributes.GetNamedItem("Value").Value; 
						}
						catch
						{
						}

						XmlNode childtemp;
						childtemp = child.FirstChild;

						while(childtemp != null)
						{
							string lname = childtemp.LocalName.ToLower();

							switch(lname)
							{
								case "lang_de":
									sDeutsch = childtemp.InnerText;
									break;
								case "lang_en":
									sEnglish = childtemp.InnerText;
									break;
								case "lang_fr":
									sFranzosisch = childtemp.InnerText;
									break;
							}					
							childtemp = childtemp.NextSibling;
						}
						DeutschEnums.Add(sDeutsch);
						EnglishEnums.Add(sEnglish);
						FranzoEnums.Add(sFranzosisch);
						EnumValues.Add(sNumber);

						child = child.NextSibling;
					}

					IXSATOMoviDriveEnum MD_Enum = new IXSATOMoviDriveEnum(sEnum, DeutschEnums, EnglishEnums, FranzoEnums, EnumValues);
					IxsatoMoviDriveEnums.Add(MD_Enum);
				}		
				node = node.NextSibling;
			}
			return true;
		}

		/// <summary>
		/// Builds the same four parallel lists as SetMoviAxisEnums, but finds each label by its
		/// xml:lang attribute instead of by element name.
		/// </summary>
		private bool SetStandardEnums(XmlNode MovidriveEnums)
		{
			XmlNode node;
			string sEnum;

			node = MovidriveEnums.FirstChild;

			while (node != null) // enums
			{
				ArrayList DeutschEnums = new ArrayList();
				ArrayList EnglishEnums = new ArrayList();
				ArrayList FranzoEnums = new ArrayList();
				ArrayList EnumValues = new ArrayList();

				try
				{
					sEnum = node.Attributes.GetNamedItem("name").Value;
				}
				catch
				{
					sEnum = "";
				}

				if(sEnum != "")
				{		
					string sDeutsch;
					string sEnglish;
					string sFranzosisch;
					string sNumber;

					XmlNode child;
					child = node.FirstChild;

					while(child != null)
					{
						sDeutsch = "-";
						sEnglish = "-";
						sFranzosisch = "-";
						sNumber = "-1";

						// Standard files read "value" in lower case, MoviAxis files "Value";
						// GetNamedItem is case-sensitive. Without it the entry keeps -1.
						try
						{
							sNumber = child.Attributes.GetNamedItem("value").Value; 
						}
						catch
						{
						}

						XmlNode childtemp;
						childtemp = child.FirstChild;

						while(childtemp != null)
						{
							string strLang;
							try
							{
								strLang = childtemp.Attributes.GetNamedItem("xml:lang").Value.ToString();
							}
							catch
							{
								strLang = "";
							}
							strLang = strLang.ToLower();
							if(strLang == "de")
							{
								sDeutsch = childtemp.InnerText;
							}
							if(strLang == "en-us")
							{
								sEnglish = childtemp.InnerText;
							}
							if(strLang == "fr")
							{
								sFranzosisch = childtemp.InnerText;
							}
							childtemp = childtemp.NextSibling;
						}

						DeutschEnums.Add(sDeutsch);
						EnglishEnums.Add(sEnglish);
						FranzoEnums.Add(sFranzosisch);
						EnumValues.Add(sNumber);

						child = child.NextSibling;
					}
					
					IXSATOMoviDriveEnum MD_Enum = new IXSATOMoviDriveEnum(sEnum, DeutschEnums, EnglishEnums, FranzoEnums, EnumValues);
					IxsatoMoviDriveEnums.Add(MD_Enum);
				}		
				node = node.NextSibling;
			}
			return true;
		}


		/// <summary>
		/// Parses a label of the form "NNN text": more than five characters, three leading
		/// characters that convert to an integer, and a space as the fourth. Example: "010 Display"
		/// gives 10, "ab1 Text" gives -3, "1234 Text" gives -4 and "12 ab" gives -2. A missing
		/// space overrides a failed number, so that case also gives -4.
		/// </summary>
		private int GetMenuNumber(string sMenuString)
		{
			string MenuString;
			string RemString;
			int MenuNumber;

			if(sMenuString.Length > 5)
			{
				MenuString = sMenuString.Substring(0,3); // erste drei Stellen sind Menunummer
				RemString = sMenuString.Substring(3,1); // 4te Stelle muss " " sein
				try
				{
					MenuNumber = System.Convert.ToInt32(MenuString);
				}
				catch
				{
					MenuNumber = -3; // keine Zahl vorhanden
				}
				if(RemString != " ")
				{
					MenuNumber = -4; // keine Leerstelle danach vorhanden
				}
			}
			else
			{
				MenuNumber = -2; // zu kurzer String!
			}

			return MenuNumber;
		}
	}


	#region Class IxsatoMoviDriveParam

	/// <summary>
	/// Zusammenfassung für IxsatoMoviDriveParam.
	/// </summary>
	public class IxsatoMoviDriveParam
	{
		/// <summary>
		/// Data holder for one parameter. Index and SubIndex identify it, Menu holds the code from
		/// GetMenuNumber (or 0 for MoviAxis), and ShellScaling and Offset are the factors read from
		/// the file.
		/// </summary>
		public int Index;
		public int SubIndex;
		public int Menu;
		public string Deut;
		public string Engl;
		public string Franz;
		public string T_Enum;
		public double ShellScaling;
		public double Offset;

		public IxsatoMoviDriveParam()
		{
			// Marks an unset parameter with -1 and "-" placeholders, unlike MDParamDummy, which
			// uses index 0 and menu -10.
			Index = -1;
			SubIndex = -1;
			Menu = -1;
			Deut = "-";
			Engl = "-";
			Franz = "-";
			T_Enum = "<>";
			ShellScaling = 0;
			Offset = 0;
		}

		public IxsatoMoviDriveParam(int nIndex, int nSubIndex, int nMenu, string sDeut, string sEngl, string sFranz, string sEnum, double dShellScaling, double dOffset)
		{
			Index = nIndex;
			SubIndex = nSubIndex;
			Menu = nMenu;
			Deut = sDeut;
			Engl = sEngl;
			Franz = sFranz;
			T_Enum = sEnum;
			ShellScaling = dShellScaling;
			Offset = dOffset;
		}
	}
	#endregion


}
