/*
 * Declares the enums shared by the tree classes: node kinds, device and medium types, per-node
 * state flags, user levels and channel selectors. The numeric values matter as much as the names.
 * IXSATODeviceNode and IXSATOMediumNode index their icon tables and static image-index caches with
 * (int) casts of IXSATODeviceType, IXSATOMediumType and IXSATOStateSymbol. IXSATONodeState is
 * combined and tested bit by bit.
 */
using System;

namespace IXSATO.Defines
{
	#region constants

	public enum IXSATORootType
	{
		Root = 0
	}

	public enum IXSATOProjectType
	{
		Project = 0
	}
	
	public enum IXSATONodeType
	{
		DeviceNode  = 0,
		MediumNode  = 1,

		RootNode    = 2,
		ProjectNode = 3
	}
	
	/// <summary>
	/// Values are explicit and not in declaration order (MC07 is 6, Movimot_B is 3). They are
	/// icon-table positions in IXSATODeviceNode, so changing or adding one means placing the
	/// matching bitmap at that index. Unknown (51) is what a device node without a device shows.
	/// </summary>
	public enum IXSATODeviceType
	{
		MDN = 0,
		MDX_A = 1,
		MDX_B = 2,
		MC07 = 6,
		MC07B = 7,
		Movimot_B = 3,
		Movimot_C = 4,
		Movimot_C_ASI = 5,
		MoviPLC = 8,
		MoviGear = 14,
		MoviTrans = 15,
		UFx = 9,
		MFx = 10,
		MQx = 11,
		MoviFit_MC = 19,
		MoviFit_FC = 20,
		MoviFit_SC = 21,
		TwinCAT = 22,
		MoviVision = 23,
		SimaticS7 = 12,
		ETHServer = 13,
		MoviPLCAdvanced = 24,
		GatewayDF = 25,
		MoviFit_MC_C = 27,
		MoviFit_MC_T = 28,
		MoviFit_FC_C = 29,
		MoviFit_FC_T = 30,
		MoviFit_SC_C = 31,
		MoviFit_SC_T = 32,
		MoviFit_X_C = 33,
		MoviFit_X_T = 34,
		Unknown = 51,
		Inapplicable = 52
	}
	/// <summary>
	/// Mirrors IXSATODeviceType by value so the two can be cast to each other; Unknown and
	/// Inapplicable have no counterpart.
	/// </summary>
	public enum DeviceType
	{
		MoviAxis = (int)IXSATODeviceType.MDN,
		MoviDriveA = (int)IXSATODeviceType.MDX_A,
		MoviDriveB = (int)IXSATODeviceType.MDX_B,
		MoviTrac07 = (int)IXSATODeviceType.MC07,
		MoviTrac07B = (int)IXSATODeviceType.MC07B,
		MovimotB = (int)IXSATODeviceType.Movimot_B,
		MovimotC = (int)IXSATODeviceType.Movimot_C,
		MovimotCAsi = (int)IXSATODeviceType.Movimot_C_ASI,
		MoviPLC = (int)IXSATODeviceType.MoviPLC,
		MoviGear = (int)IXSATODeviceType.MoviGear,
		MoviTrans = (int)IXSATODeviceType.MoviTrans,
		UFx = (int)IXSATODeviceType.UFx,
		MFx = (int)IXSATODeviceType.MFx,
		MQx = (int)IXSATODeviceType.MQx,
		MoviFit_MC = (int)IXSATODeviceType.MoviFit_MC,
		MoviFit_FC = (int)IXSATODeviceType.MoviFit_FC,
		MoviFit_SC = (int)IXSATODeviceType.MoviFit_SC,
		TwinCAT = (int)IXSATODeviceType.TwinCAT,
		MoviVision = (int)IXSATODeviceType.MoviVision,
		MoviFit_MC_C = (int)IXSATODeviceType.MoviFit_MC_C,
		MoviFit_MC_T = (int)IXSATODeviceType.MoviFit_MC_T,
		MoviFit_FC_C = (int)IXSATODeviceType.MoviFit_FC_C,
		MoviFit_FC_T = (int)IXSATODeviceType.MoviFit_FC_T,
		MoviFit_SC_C = (int)IXSATODeviceType.MoviFit_SC_C,
		MoviFit_SC_T = (int)IXSATODeviceType.MoviFit_SC_T,
		MoviFit_X_C = (int)IXSATODeviceType.MoviFit_X_C,
		MoviFit_X_T = (int)IXSATODeviceType.MoviFit_X_T,
		SimaticS7 = (int)IXSATODeviceType.SimaticS7,
		ETHServer = (int)IXSATODeviceType.ETHServer,
		MoviPLCAdvanced = (int)IXSATODeviceType.MoviPLCAdvanced,
		GatewayDF = (int)IXSATODeviceType.GatewayDF
	}

	/// <summary>
	/// Unknown (20) is also a position in IXSATOMediumNode's image table, so a new value needs an
	/// image at its own index there.
	/// </summary>
	public enum IXSATOMediumType
	{
		CANOpen = 0,
		DeviceNet = 1,
		Ethernet = 2,
		Interbus = 3,
		KLink = 4,
		Profibus = 5,
		S7MPI = 6,
		SBus = 7,
		Serial = 8,
		Ethercat = 9,
		Unknown = 20
	};

	public enum IXSATOOptionType
	{
		Unknown = 0
	};
	
	/// <summary>
	/// Used as the column index into the node image-pointer caches and into stateImages, so the
	/// values must stay 0, 1 and 2.
	/// </summary>
	public enum IXSATOStateSymbol
	{
		Link = 0,
		NoProject = 1,
		None = 2
	};

	public enum UserLevel
	{
		DEFAULT,
		ADVANCED = 50,
		INTERNAL = 100
	}

	/// <summary>
	/// Standard is zero, so it means no flag is set, and a test such as (state &amp; Standard) ==
	/// Standard is true for every state.
	/// </summary>
	[Flags]
	public enum IXSATONodeState
	{
		Standard       = 0,
		ToDelete       = 1 << 0,
		AddNew         = 1 << 1,
		ForeignRouting = 1 << 2,
		NoRouting      = 1 << 3,
		NoAccess       = 1 << 4,
		Deactivated    = 1 << 5,
		Marked         = 1 << 6,
		Online         = 1 << 7,
		WrongProperties = 1 << 8,
		WrongDevice    = 1 << 9,
		NotInProject   = 1 << 10

	};

/// <summary>
/// Zero-based: IXSATOMediumNode.GetName prints the value plus one, so UseChannel1 shows as (1).
/// </summary>
public enum SeciChannel
{
	UseChannel1,
	UseChannel2,
	UseChannel3,
	UseChannel4
}

public enum DeviceChannel{
	Channel_1,
	Channel_2,
	Channel_3,
	Channel_4
}

public enum DeviceMode {
		Online,
		Offline
}

public enum IXSATODeviceIDType{
	Signature,
	Guid
}

#endregion //Contants
}
