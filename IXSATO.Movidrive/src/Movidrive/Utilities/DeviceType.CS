namespace IXSATO.Movidrive.Utilities
{

/// <summary>
/// Die Beschreibung enthaelt nur die wichtigsten Typen!
/// Nicht definierte/unbekannte Typen sind auf "???" gesetzt
/// </summary>
public abstract class DeviceType
{
	// definierte Geraetefamilien
	public enum INVERTERTYPE : byte
	{
		IT_NONE = 0,	// unbekannt
		IT_MDX = 1, // MOVIDRIVE MDX60/61
		IT_MM = 2, // MOVIMOT
		IT_MQX = 7, // MQx
		IT_UFX = 8, // UFx
		IT_MC07_1 = 5, // MOVITRAC 07 BG 1/2
		IT_MC07_2 = 6, // MOVITRAC 07 BG 3/4
		IT_MC07_3 = 9, // MOVITRAC 07 BG 1/2 IPOS
		IT_MCX = 3, // MOVIDRIVE compact
		IT_MCF = 4,	// MOVIDRIVE compact Profibus
		IT_MC42 = 10,	// MOVITRAC InterBus LWL
		IT_MDXBG0o = 11, // MOVIDRIVE B BG0
		IT_MDXBG0m = 12, //                Option
		IT_MDXB = 13, // MOVIDRIVE B Controller
		IT_MT = 14, // TPS10 Ausgangsstufe
		IT_SMLP = 16,
		IT_KEBA = 17,
		IT_MCX20 = 18,
		IT_MCX21 = 19,
		IT_MAXIS = 20,
		IT_PLC = 21,
		IT_MFIT = 22,
		IT_MG = 23, // MOVIGEAR
		IT_GWAYDF = 24, // GWAY DF B
		IT_MVISION = 25 // MOVIVISION
	};

    public enum INVERTERCLASS : sbyte
    {
        IC_UNBEKANNT = -1,
        IC_MOVIDRIVEA = 1,
        IC_MOVIDRIVEB = 2,
        IC_MOVITRAC07 = 3
    };

    private const uint GT_MT_3KW = 11731048;
    private const uint GT_MT_12KW = 11731061;

    public static string[] VersionsKennung = { "reserved", "A", "B", "C" };

    private static string[] t_GTYP_KlarText = {
		"reserved",										// 00
		"Movidrive",									// 01
		"Movimot",										// 02
		"Movidrive compact",							// 03
		"Movidrive compact Profibus",					// 04
		"Movitrac 07 BG 1/2",							// 05
		"Movitrac 07 BG 3/4",							// 06
		"MQx",											// 07
		"UFx",											// 08
		"Movitrac 07 BG 1/2 IPOS",						// 09
		"Movitrac InterBus LWL",						// 10
		"Movidrive BG0",								// 11
		"Movidrive BG0 Option",							// 12
		"Movidrive B Controller",						// 13
        "Movitrans",									// 14
		"universal",									// 15
		"SMLP-Server",									// 16
		"KEBA",											// 17
		"MCx20",										// 18
		"reserved",
        "Moviaxis",                                    // 20
        "MOVI-PLC basic DHP11B",						// 21
		"MOVIFIT",                                      // 22
        "MOVIGEAR",										// 23
        "Gateway DFx",                                  // 24
        "MoviVision"                                     // 25
		};

	private static string[] t_GTYP = {
		"???",											// 00
		"MD?60",										// 01
		"MM",											// 02
		"MC?40",										// 03
		"MC?41",										// 04
		"MC 07",										// 05
		"MC 07",										// 06*
		"MQ",											// 07
		"UF",											// 08
		"MC 07",										// 09
		"MC?42",										// 10
		"MDX60",										// 11+
		"MDX61",										// 12+
		"MDX61",										// 13+
		"TPS10",										// 14*
		"???",											// 15
		"SMLP",											// 16*
		"Keba",											// 17*
		"MC?20",										// 18
		"MC?21",										// 19
		"MX",											// 20
		"MOVI-PLC",										// 21
		"MT?11",										// 22
		"MOVIGEAR",										// 23
		"Gateway DF",									// 24
		"MoviVision",									// 25
		"???",											// 26
		"???",											// 27
		"???",											// 28
		"???",											// 29
		"???",											// 30
		"???",											// 31
		"???",											// 32
		"???",											// 33
		"???",											// 34
		"???",											// 35
		"???",											// 36
		"???",											// 37
		"???",											// 38
		"???",											// 39
		"???",											// 40
		"???",											// 41
		"???",											// 42
		"???",											// 43
		"???",											// 44
		"???",											// 45
		"???",											// 46
		"???",											// 47
		"???",											// 48
		"???",											// 49
		"???",											// 50
		"???",											// 51
		"???",											// 52
		"???",											// 53
		"???",											// 54
		"???",											// 55
		"???",											// 56
		"???",											// 57
		"???",											// 58
		"???",											// 59
		"???",											// 60
		"???",											// 61
		"???",											// 62
		"???",											// 63
		"???",											// 64
		"???",											// 65
		"???",											// 66
		"???",											// 67
		"???",											// 68
		"???",											// 69
		"???",											// 70
		"???",											// 71
		"???",											// 72
		"???",											// 73
		"???",											// 74
		"???",											// 75
		"???",											// 76
		"???",											// 77
		"???",											// 78
		"???",											// 79
		"???",											// 80
		"???",											// 81
		"???",											// 82
		"???",											// 83
		"???",											// 84
		"???",											// 85
		"???",											// 86
		"???",											// 87
		"???",											// 88
		"???",											// 89
		"???",											// 90
		"???",											// 91
		"???",											// 92
		"???",											// 93
		"???",											// 94
		"???",											// 95
		"???",											// 96
		"???",											// 97
		"???",											// 98
		"???",											// 99
		"???",											// 100
		"???",											// 101
		"???",											// 102
		"???",											// 103
		"???",											// 104
		"???",											// 105
		"???",											// 106
		"???",											// 107
		"???",											// 108
		"???",											// 109
		"???",											// 110
		"???",											// 111
		"???",											// 112
		"???",											// 113
		"???",											// 114
		"???",											// 115
		"???",											// 116
		"???",											// 117
		"???",											// 118
		"???",											// 119
		"???",											// 120
		"???",											// 121
		"???",											// 122
		"???",											// 123
		"???",											// 124
		"???",											// 125
		"???",											// 126
		"???",											// 127
		"???",											// 128
		"???",											// 129
		"???",											// 130
		"???",											// 131
		"???",											// 132
		"???",											// 133
		"???",											// 134
		"???",											// 135
		"???",											// 136
		"???",											// 137
		"???",											// 138
		"???",											// 139
		"???",											// 140
		"???",											// 141
		"???",											// 142
		"???",											// 143
		"???",											// 144
		"???",											// 145
		"???",											// 146
		"???",											// 147
		"???",											// 148
		"???",											// 149
		"???",											// 150
		"???",											// 151
		"???",											// 152
		"???",											// 153
		"???",											// 154
		"???",											// 155
		"???",											// 156
		"???",											// 157
		"???",											// 158
		"???",											// 159
		"???",											// 160
		"???",											// 161
		"???",											// 162
		"???",											// 163
		"???",											// 164
		"???",											// 165
		"???",											// 166
		"???",											// 167
		"???",											// 168
		"???",											// 169
		"???",											// 170
		"???",											// 171
		"???",											// 172
		"???",											// 173
		"???",											// 174
		"???",											// 175
		"???",											// 176
		"???",											// 177
		"???",											// 178
		"???",											// 179
		"???",											// 180
		"???",											// 181
		"???",											// 182
		"???",											// 183
		"???",											// 184
		"???",											// 185
		"???",											// 186
		"???",											// 187
		"???",											// 188
		"???",											// 189
		"???",											// 190
		"???",											// 191
		"???",											// 192
		"???",											// 193
		"???",											// 194
		"???",											// 195
		"???",											// 196
		"???",											// 197
		"???",											// 198
		"???",											// 199
		"???",											// 200
		"???",											// 201
		"???",											// 202
		"???",											// 203
		"???",											// 204
		"???",											// 205
		"???",											// 206
		"???",											// 207
		"???",											// 208
		"???",											// 209
		"???",											// 210
		"???",											// 211
		"???",											// 212
		"???",											// 213
		"???",											// 214
		"???",											// 215
		"???",											// 216
		"???",											// 217
		"???",											// 218
		"???",											// 219
		"???",											// 220
		"???",											// 221
		"???",											// 222
		"???",											// 223
		"???",											// 224
		"???",											// 225
		"???",											// 226
		"???",											// 227
		"???",											// 228
		"???",											// 229
		"???",											// 230
		"???",											// 231
		"???",											// 232
		"???",											// 233
		"???",											// 234
		"???",											// 235
		"???",											// 236
		"???",											// 237
		"???",											// 238
		"???",											// 239
		"???",											// 240
		"???",											// 241
		"???",											// 242
		"???",											// 243
		"???",											// 244
		"???",											// 245
		"???",											// 246
		"???",											// 247
		"???",											// 248
		"???",											// 249
		"???",											// 250
		"???",											// 251
		"???",											// 252
		"???",											// 253
		"???",											// 254
		"???",											// 255
		};

	private static string[] t_GLEISTUNG = {
		"????",											// 00
		"0003",											// 01
		"0004",											// 02
		"0005",											// 03
		"0007",											// 04
		"0011",											// 05
		"0015",											// 06
		"0022",											// 07
		"0030",											// 08
		"0040",											// 09
		"0055",											// 10
		"0075",											// 11
		"0110",											// 12
		"0150",											// 13
		"0220",											// 14
		"0300",											// 15
		"0370",											// 16
		"0450",											// 17
		"0550",											// 18
		"0750",											// 19
		"0037",											// 20
		"0900",											// 21
		"1100",											// 22
		"1320",											// 23
		"0008",											// 24
		"0014",											// 25
		"????",											// 26
		"????",											// 27
		"????",											// 28
		"????",											// 29
		"????",											// 30
		"????",											// 31
		};
	private static string[] t_GLEISTUNGTPS = {
		"???",											// 00
		"???",											// 01
		"???",											// 02
		"???",											// 03
		"???",											// 04
		"???",											// 05
		"???",											// 06
		"???",											// 07
		"???",											// 08
		"040",											// 09
		"???",											// 10
		"???",											// 11
		"???",											// 12
		"???",											// 13
		"???",											// 14
		"???",											// 15
		"???",											// 16
		"???",											// 17
		"???",											// 18
		"???",											// 19
		"???",											// 20
		"???",											// 21
		"???",											// 22
		"???",											// 23
		"008",											// 24
		"014",											// 25
		"160",											// 26
		"???",											// 27
		"???",											// 28
		"???",											// 29
		"???",											// 30
		"???",											// 31
		};

	private static string[] t_GLEISTUNGMM = {
		"????",											// 00
		"????",											// 01
		"0003",											// 02
		"0005",											// 03
		"0007",											// 04
		"0011",											// 05
		"0015",											// 06
		"0022",											// 07
		"0030",											// 08
		"003X",											// 09
		"0055",											// 10
		"0075",											// 11
		"0110",											// 12
		"0150",											// 13
		"0220",											// 14
		"0300",											// 15
		"0370",											// 16
		"0450",											// 17
		"0550",											// 18
		"0750",											// 19
		"0037",											// 20
		"0900",											// 21
		"1100",											// 22
		"1320",											// 23
		"????",											// 24
		"????",											// 25
		"????",											// 26
		"????",											// 27
		"????",											// 28
		"????",											// 29
		"????",											// 30
		"????",											// 31
		};

	private static string[] t_GLEISTUNG07 = {
		"???",											// 00
		"???",											// 01
		"004",											// 02
		"005",											// 03
		"008",											// 04
		"011",											// 05
		"015",											// 06
		"022",											// 07
		"030",											// 08
		"040",											// 09
		"055",											// 10
		"075",											// 11
		"110",											// 12
		"150",											// 13
		"220",											// 14
		"300",											// 15
		"370",											// 16
		"450",											// 17
		"550",											// 18
		"750",											// 19
		"037",											// 20
		"???",											// 21
		"???",											// 22
		"???",											// 23
		"???",											// 24
		"???",											// 25
		"???",											// 26
		"???",											// 27
		"???",											// 28
		"???",											// 29
		"???",											// 30
		"???",											// 31
		};
	private static string[] t_GLEISTUNG07B = {
		"????",											// 00
		"0003",											// 01
		"0004",											// 02
		"0005",											// 03
		"0008",											// 04
		"0011",											// 05
		"0015",											// 06
		"0022",											// 07
		"0030",											// 08
		"0040",											// 09
		"0055",											// 10
		"0075",											// 11
		"0110",											// 12
		"0150",											// 13
		"0220",											// 14
		"0300",											// 15
		"0370",											// 16
		"0450",											// 17
		"0550",											// 18
		"0750",											// 19
		"0037",											// 20
		"????",											// 21
		"????",											// 22
		"????",											// 23
		"????",											// 24
		"????",											// 25
		"????",											// 26
		"????",											// 27
		"????",											// 28
		"????",											// 29
		"????",											// 30
		"????",											// 31
		};

	private static string[] t_GeraetetypPLC = {
		"basic DHP11B",									// 00
		"advanced DHE41B",								// 01
		"advanced DHP41B",								// 02
		"advanced DHD41B",								// 03
		"???",											// 04
		"???",											// 05
		"???",											// 06
		"???",											// 07
		"???",											// 08
		"???",											// 09
		"???",											// 10
		"???",											// 11
		"???",											// 12
		"???",											// 13
		"???",											// 14
		"???",											// 15
		};

	private static string[] t_GSPNG = {
		"???",			// 00
			"201",		// 01
			"203",		// 02
			"503",		// 03
			"101",		// 04
			"502",		// 05
			"???",		// 06
			"???"		// 07
						};

	private	static string[] t_GeraetetypMQ_KlarText = {
		"invalid",				// 00 
		"Profibus 4I, 2O",		// 01 
		"Profibus 6I",			// 02 
		"InterBus 4 2",			// 03 
		"InterbUs 6I",			// 04 
		"DeviceNet 4 2",		// 05 
		"DeviceNet 6I",			// 06 
		"CANopen 4 2",			// 07 
		"CANopen 6I",			// 08 
		"???",					// 09 
		"???",					// 10 
		"???",					// 11 
		"???",					// 12 
		"???",					// 13 
		"???",					// 14 
		"???",					// 15 
		};
	// um '2x'-Type erweiterte Anzeige
	private static string[] t_GeraetetypMQ = {
		"???",			// 00 
		"P2x",			// 01
		"P3x",			// 02 
		"I2x",			// 03 
		"I3x",			// 04 
		"D2x",			// 05 
		"D3x",			// 06 
		"O2x",			// 07 
		"O3x",			// 08
		"???",					// 09 
		"???",					// 10 
		"???",					// 11 
		"???",					// 12 
		"???",					// 13 
		"???",					// 14 
		"???",					// 15 
		};


	private static string[] t_GeraetetypUF_KlarText = {
		"invalid",								// 00 
		"Profibus",								// 01 
		"InterBus",								// 02 
		"DeviceNet",							// 03 
		"CANopen",								// 04 
		"Ethernet",								// 05 
		"reserved",								// 06 
		"reserved",								// 07 
		"reserved",								// 08 
		"reserved",								// 09 
		"reserved",								// 10 
		"reserved",								// 11 
		"reserved",								// 12 
		"reserved",								// 13 
		"reserved",								// 14 
		"reserved",								// 15 
		};
	private static string[] t_GeraetetypMFit = {
		"?",												// 00 
		"F",												// 01 
		"S",												// 02 
		"M...",												// 03 
		"F...",												// 04 
		"S...",												// 05 
		"x...",												// 06 
		"?",												// 07 
		"?",												// 08 
		"?",												// 09 
		"?",												// 10 
		"?",												// 11 
		"?",												// 12 
		"?",												// 13 
		"?",												// 14 
		"?",												// 15 
		};
	private static string[] t_FeldbustypMFit = {
		"  ",												// 00 
		"P1",												// 01 
		"D1",												// 02 
		"Z1",												// 03 
		"E0",												// 04 
		"E1",												// 05 
		"E2",												// 06 
		"E3",												// 07
		"T1",												// 08 
		"??",												// 09 
		"??",												// 10 
		"??",												// 11 
		"??",												// 12 
		"??",												// 13 
		"??",												// 14 
		"??",												// 15 
		};
	private static string[] t_KommLevelMFit = {
		" ",												// 00 
		"0",												// 01 
		"1",												// 02 
		"2",												// 03 
		"?",												// 04 
		"?",												// 05 
		"?",												// 06 
		"?",												// 07 
		};
	private static string[] t_OptionsTypMFit = {
		"",												// 00 
		".../OS",										// 01 
		".../OA",										// 02 
		"?",											// 03 
		"?",											// 04 
		"?",											// 05 
		"?",											// 06 
		"?",											// 07 
		"?",											// 08 
		"?",											// 09 
		"?",											// 10 
		"?",											// 11 
		"?",											// 12 
		"?",											// 13 
		"?",											// 14 
		"?",											// 15 
		"?",											// 16 
		"?",											// 17 
		"?",											// 18 
		"?",											// 19 
		"?",											// 20 
		"?",											// 21 
		"?",											// 22 
		"?",											// 23 
		"?",											// 24 
		"?",											// 25 
		"?",											// 26 
		"?",											// 27 
		"?",											// 28 
		"?",											// 29 
		"?",											// 30 
		"?",											// 31 
		};

	private static string[] t_GeraetetypUF = {
		"???",			// 00 
		"P11",			// 01
		"I11",			// 02 
		"D11",			// 03 
		"O11",			// 04 
		"E11",			// 05 
		"???",			// 06 
		"???",			// 07 
		"???",			// 08 
		"???",			// 09 
		"???",			// 10 
		"???",			// 11 
		"???",			// 12 
		"???",			// 13 
		"???",			// 14 
		"???"			// 15 
		};
	private	static string[] t_GeraetetypMM_KlarText = {
		"invalid",					// 00 
		"ECOFAST MME",				// 01 
		"C ASi",					// 02 
		"C BG 3",					// 03 
		"Movipro-LT",				// 04 
		"reserved",					// 05 
		"reserved",					// 06 
		"reserved",					// 07 
		"reserved",					// 08 
		"C",						// 09 
		"reserved",					// 10 
		"reserved",					// 11 
		"reserved",					// 12 
		"reserved",					// 13 
		"reserved",					// 14 
		"reserved",					// 15 
		};	
	private static string[] t_GeraetetypMM= {
		"",			// 00 
		" ECOFAST",	// 01 
		" ASi",		// 02 
		"",			// 03 
		"",			// 04 
		"",			// 05 
		"",			// 06 
		"",			// 07 
		"",			// 08 
		"",			// 09 
		"",			// 10 
		"",			// 11 
		"",			// 12 
		"",			// 13 
		"",			// 14 
		"",			// 15 
		};
	private	static string[] t_GeraetetypSMLP_KlarText = {
		"invalid",				// 00 
		"PC-Gateway",			// 01 
		"MoviPro",				// 02 
		"SIMATIC S7",			// 03 
		"reserved",				// 04 
		"reserved",				// 05 
		"reserved",				// 06 
		"reserved",				// 07 
		"reserved",				// 08 
		"reserved",				// 09 
		"reserved",				// 10 
		"reserved",				// 11 
		"reserved",				// 12 
		"reserved",				// 13 
		"reserved",				// 14 
		"reserved",				// 15 
		};	
	private	static string[] t_GeraetetypSMLP = {
		"",				// 00 
		"PC-Gateway",			// 01 
		"MoviPro",				// 02 
		"SIMATIC S7",			// 03 
		"Drive Operator Panel",		// 04 
		"",				// 05 
		"",				// 06 
		"",				// 07 
		"",				// 08 
		"",				// 09 
		"",				// 10 
		"",				// 11 
		"",				// 12 
		"",				// 13 
		"",				// 14 
		"",				// 15 
		};	

	private	static string[] t_GeraetetypKEBA_KLarText = {
		"invalid",				// 00 
		"OF450",				// 01 
		"CP23x",				// 02
		"reserved",				// 03 
		"reserved",				// 04 
		"reserved",				// 05 
		"reserved",				// 06 
		"reserved",				// 07 
		"reserved",				// 08 
		"reserved",				// 09 
		"reserved",				// 10 
		"reserved",				// 11 
		"reserved",				// 12 
		"reserved",				// 13 
		"reserved",				// 14 
		"reserved",				// 15 
		};	
	private	static string[] t_GeraetetypKEBA = {
		"???",			// 00 
		"OF450",		// 01 
		"CP23x",		// 02 
		"???",			// 03 
		"???",			// 04 
		"???",			// 05 
		"???",			// 06 
		"???",			// 07 
		"???",			// 08 
		"???",			// 09 
		"???",			// 10 
		"???",			// 11 
		"???",			// 12 
		"???",			// 13 
		"???",			// 14 
		"???"			// 15 
		};
	private static string[] t_GeraetetypGWayDF = {
		"???",			// 00 
		"P21",			// 01
		"S1x",			// 02 
		"D11",			// 03 
		"E11",			// 04 
		"E12",			// 05 
		"E13",			// 06 
		"E24",			// 07 
		"???",			// 08 
		"???",			// 09 
		"???",			// 10 
		"???",			// 11 
		"???",			// 12 
		"???",			// 13 
		"???",			// 14 
		"???"			// 15 
		};
	private static string[] t_GeraetetypMVision = {
		"???",			// 00 
		"Server",		// 01 
		"???",			// 02 
		"???",			// 03 
		"???",			// 04 
		"???",			// 05 
		"???",			// 06 
		"???",			// 07 
		"???",			// 08 
		"???",			// 09 
		"???",			// 10 
		"???",			// 11 
		"???",			// 12 
		"???",			// 13 
		"???",			// 14 
		"???"			// 15 
		};

	public static string[] KlarText { get { return t_GTYP_KlarText; } }

	public static string[] GibTypVonFamilie(INVERTERTYPE familie)
	{
		switch (familie)
		{
			case INVERTERTYPE.IT_MM:
				return t_GeraetetypMM_KlarText;

			case INVERTERTYPE.IT_SMLP:
				return t_GeraetetypSMLP_KlarText;

			case INVERTERTYPE.IT_KEBA:
				return t_GeraetetypKEBA_KLarText;

			case INVERTERTYPE.IT_MQX:
				return t_GeraetetypMQ_KlarText;

			case INVERTERTYPE.IT_UFX:
				return t_GeraetetypUF_KlarText;

			default:
				return new string[] { "" };
		}
	}

    public static IXSATO.Defines.IXSATODeviceType GetIXSATODeviceType(uint wert)
    {
        INVERTERTYPE gtn = DeviceType.GetInverterType(wert);

        byte typ = (byte)((wert >> 20) & 0x0f);

        char kl;
        byte gl;

        switch (gtn)
        {
            case INVERTERTYPE.IT_MQX:
                return IXSATO.Defines.IXSATODeviceType.MQx;
            case INVERTERTYPE.IT_SMLP:
                switch(typ) {
                    case 1:
                        return IXSATO.Defines.IXSATODeviceType.ETHServer;
                    case 3:
                        return IXSATO.Defines.IXSATODeviceType.SimaticS7;
                    default:
                        return IXSATO.Defines.IXSATODeviceType.Unknown;
                };

            case INVERTERTYPE.IT_UFX:
                return IXSATO.Defines.IXSATODeviceType.UFx;
            case INVERTERTYPE.IT_MAXIS:
                return IXSATO.Defines.IXSATODeviceType.MDN;

            case INVERTERTYPE.IT_MC07_1:
            case INVERTERTYPE.IT_MC07_2:
			case INVERTERTYPE.IT_MC07_3:
                kl = DeviceType.GibKlassenChar(wert);
				if ( kl != 'B' )
					return IXSATO.Defines.IXSATODeviceType.MC07;
				else
					return IXSATO.Defines.IXSATODeviceType.MC07B;

			case INVERTERTYPE.IT_MDX:
			case INVERTERTYPE.IT_MCX:
			case INVERTERTYPE.IT_MCF:
			case INVERTERTYPE.IT_MC42:
			case INVERTERTYPE.IT_MCX20:
			case INVERTERTYPE.IT_MCX21:
				return IXSATO.Defines.IXSATODeviceType.MDX_A;

			case INVERTERTYPE.IT_MDXB:
			case INVERTERTYPE.IT_MDXBG0o:
			case INVERTERTYPE.IT_MDXBG0m:
				return IXSATO.Defines.IXSATODeviceType.MDX_B;

			case INVERTERTYPE.IT_MM:
				return IXSATO.Defines.IXSATODeviceType.Movimot_B;

            case INVERTERTYPE.IT_PLC:
				gl = (byte) (( wert >> 20) & 0x0f);
				if (gl == 0)
					return IXSATO.Defines.IXSATODeviceType.MoviPLC;
				else
					return IXSATO.Defines.IXSATODeviceType.MoviPLCAdvanced;

			case INVERTERTYPE.IT_MT:
				return IXSATO.Defines.IXSATODeviceType.MoviTrans;

			case INVERTERTYPE.IT_MG:
				return IXSATO.Defines.IXSATODeviceType.MoviGear;

			case INVERTERTYPE.IT_MFIT:
				{
					byte gda;
					gda = (byte)((wert >> 5) & 0x7);
					switch (typ)
					{
						case 1:
							return IXSATO.Defines.IXSATODeviceType.MoviFit_FC;

						case 2:
							return IXSATO.Defines.IXSATODeviceType.MoviFit_SC;

						case 3:
							switch (gda)
							{
								case 1:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_MC_C;
								case 2:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_MC_T;
								case 3:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_MC;
								default:
									return IXSATO.Defines.IXSATODeviceType.Unknown;
							};

						case 4:
							switch (gda)
							{
								case 1:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_FC_C;
								case 2:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_FC_T;
								case 3:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_FC;
								default:
									return IXSATO.Defines.IXSATODeviceType.Unknown;
							};
						case 5:
							switch (gda)
							{
								case 1:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_SC_C;
								case 2:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_SC_T;
								case 3:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_SC;
								default:
									return IXSATO.Defines.IXSATODeviceType.Unknown;
							};
						case 6:
							switch (gda)
							{
								case 1:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_X_C;
								case 2:
									return IXSATO.Defines.IXSATODeviceType.MoviFit_X_T;
								case 3:
									return IXSATO.Defines.IXSATODeviceType.Unknown;
								default:
									return IXSATO.Defines.IXSATODeviceType.Unknown;
							};

						default:
							return IXSATO.Defines.IXSATODeviceType.Unknown;
					}
				}

			case INVERTERTYPE.IT_MVISION:
				return IXSATO.Defines.IXSATODeviceType.MoviVision;

			case INVERTERTYPE.IT_GWAYDF: // Gateway DF
				return IXSATO.Defines.IXSATODeviceType.GatewayDF;

			default:
				return IXSATO.Defines.IXSATODeviceType.Unknown;
		}
	}

	/// <summary>
	/// wandelt den Uint in die formatierte Sachnummer;
	/// bei >= 2000000000 wird 1000000000 abgezogen
	/// </summary>
	/// <param name="wert">Uint-Wert</param>
	/// <returns>Sachnummer geformt als String, "---" falls 0</returns>
	public static string GibSachnummer(uint wert)
	{
		return GibSachnummer(wert, "---");
	}

	public static string GibSachnummer(uint wert, string txtKeineSachnr)
	{
		string sach = txtKeineSachnr;
		if( wert >= 2000000000 )
		{
			wert -= 1000000000;
			string lstr=wert.ToString("0000000000");
			sach = lstr.Substring(0,4) + " " + lstr.Substring(4,3)+ " "
		+ lstr.Substring(7,1) + "." + lstr.Substring(8,2);
		}
		else if (wert == 0)
			sach = txtKeineSachnr;
		else 
		{
			string lstr=wert.ToString("0000000000");
			sach = lstr.Substring(1,3)+ " " + lstr.Substring(4,3)+ " "
		+ ( ( lstr[0] != '1' ) ? lstr.Substring(7,1) : "X" ) + "." + lstr.Substring(8,2);
		}
		return sach;
	}



    private static string StringReplaceAt(string eing, int pos, char zei)
    {
        if (eing == null)
            return "";
        if (pos < 0)
            return "";

        char[] c = eing.ToCharArray();
        c[pos] = zei;
        return new string(c);
    }

    private static char GibKlassenChar(uint wert)
    {
        return (char)(((wert >> 8) & 0x0f) + 0x40);

    }

	/// <summary>
	/// wandelt den Uint in den String und beachtet dabei auch
	/// die Sonderfaelle
	/// </summary>
	/// <param name="wert"></param>
	/// <returns></returns>
	public static string GetTypeString(uint wert)
	{
		string typkey;
		string gtext = "???";
		char m;
		byte typ = (byte)(((wert >> 20) & 0x0f));

        if (wert == GT_MT_3KW)
            return "TPS10A040-503";
        if (wert == GT_MT_12KW)
            return "TPS10A160-503";

        INVERTERTYPE gtn = DeviceType.GetInverterType(wert);
		typkey = t_GTYP[(int)gtn];
		gtext = t_GSPNG[(wert >> 5) & 7];
		if (gtn == INVERTERTYPE.IT_MDX || gtn == INVERTERTYPE.IT_MCX ||
			gtn == INVERTERTYPE.IT_MCF || gtn == INVERTERTYPE.IT_MC42 ||
			gtn == INVERTERTYPE.IT_MCX20 || gtn == INVERTERTYPE.IT_MCX21
			)
		{
			switch (typ)
			{
				case 9:
					m = 'F';
					break;
				case 12:
					m = 'H';
					break;
				case 2:
					m = 'S';
					break;
				case 1:
					m = 'V';
					break;
				default:
					m = 'X';
					break;
			}
			;
			typkey = StringReplaceAt(typkey, 2, m);
		}

		byte cl = (byte)( ( wert >> 24 ) & 0x03 );

		switch (cl)
		{
			case 0:
				if ((wert & 0x1f) < 13)
					gtext = StringReplaceAt(gtext, 1, 'A');
				break;
			case 1:
				gtext = StringReplaceAt(gtext, 1, '0');
				break;
			case 2:
				gtext = StringReplaceAt(gtext, 1, 'A');
				break;
			case 3:
				gtext = StringReplaceAt(gtext, 1, 'B');
				break;
			default: break;
		}
		;
        if (gtn == INVERTERTYPE.IT_MC07_1 || gtn == INVERTERTYPE.IT_MC07_2 || gtn == INVERTERTYPE.IT_MC07_3)
        {
            char klz = DeviceType.GibKlassenChar(wert);
            if (klz == 'B')
				gtext="MC07B"+t_GLEISTUNG07B[wert & 0x1f]+"-"+gtext;
			else
				gtext = typkey + klz + t_GLEISTUNG07[wert & 0x1f] + "-" + gtext;                                                  
        }
		else if ( gtn == INVERTERTYPE.IT_MQX )
		{
			gtext = typkey + t_GeraetetypMQ[typ] + 
				(char)(((wert >> 8) & 0x0f) + 0x40);
		}
		else if (gtn == INVERTERTYPE.IT_UFX)
		{
			gtext = typkey + t_GeraetetypUF[typ] + DeviceType.GibKlassenChar(wert);
		}
		else if (gtn == INVERTERTYPE.IT_MM)
		{
			gtext = typkey + DeviceType.GibKlassenChar(wert) +
					t_GLEISTUNGMM[wert & 0x1f] + "-" + gtext + t_GeraetetypMM[typ];
		}
		else if ( gtn == INVERTERTYPE.IT_MFIT )
		{
			switch( typ )
			{
				case 0: case 1: case 2:
					typkey = StringReplaceAt( typkey,2, t_GeraetetypMFit[typ][0]);
					gtext = typkey + DeviceType.GibKlassenChar(wert) +
							t_GLEISTUNGMM[wert & 0x1f] + "-" + gtext ;
					break;
				default:
					gtext = typkey.Substring(0,2) +
						    t_GeraetetypMFit[typ] +
							t_FeldbustypMFit[wert & 0x0f] +
							t_KommLevelMFit[(wert >> 5) & 0x7] +
							DeviceType.GibKlassenChar(wert) +
							t_OptionsTypMFit[(wert >> 26) & 0x1f];
					break;
			};
		}
		else if ( gtn == INVERTERTYPE.IT_SMLP )
		{
			gtext = typkey + "-" + t_GeraetetypSMLP[typ];
		}
		else if ( gtn == INVERTERTYPE.IT_KEBA )
		{
			gtext = typkey + "-" + t_GeraetetypKEBA[typ];
		}
		else if ( gtn == INVERTERTYPE.IT_PLC )
		{
			gtext = typkey + " " + t_GeraetetypPLC[typ];
		}
		else if ( gtn == INVERTERTYPE.IT_MT )
		{
			gtext = typkey + DeviceType.GibKlassenChar(wert) +
					t_GLEISTUNGTPS[wert & 0x1f] + "-" + gtext ;
		}
		else if ( gtn == INVERTERTYPE.IT_GWAYDF )
		{
			gtext = typkey + t_GeraetetypGWayDF[typ] + DeviceType.GibKlassenChar(wert) ;
		}
		else if ( gtn == INVERTERTYPE.IT_MVISION )
		{
			gtext = typkey + "-" + t_GeraetetypMVision[typ];
		}
		else
			gtext = typkey + DeviceType.GibKlassenChar(wert) +
					t_GLEISTUNG[wert & 0x1f] + "-" + gtext;
		return gtext;
	}

	public static INVERTERTYPE GetInverterType(uint wert)
	{
        if (wert == GT_MT_3KW || wert == GT_MT_12KW)
            return INVERTERTYPE.IT_MT;

		return (INVERTERTYPE)(byte)((((wert >> 16) & 0x0f ) | ( ( wert >> 8 ) & 0xf0 )) );
	}

    public static INVERTERCLASS GetInverterClass(uint typ)
    {
        INVERTERTYPE gt = GetInverterType(typ);

        if (gt == INVERTERTYPE.IT_MC07_1 ||
            gt == INVERTERTYPE.IT_MC07_2 ||
            gt == INVERTERTYPE.IT_MC07_3)
            return INVERTERCLASS.IC_MOVITRAC07;
        if (gt == INVERTERTYPE.IT_MM)
            return INVERTERCLASS.IC_MOVIDRIVEA;
        if (gt == INVERTERTYPE.IT_MDXBG0o ||
            gt == INVERTERTYPE.IT_MDXBG0m ||
            gt == INVERTERTYPE.IT_MDXB)
            return INVERTERCLASS.IC_MOVIDRIVEB;

        if (gt == INVERTERTYPE.IT_NONE)
            return INVERTERCLASS.IC_UNBEKANNT;
        
        return INVERTERCLASS.IC_MOVIDRIVEA;
    }
}

}
