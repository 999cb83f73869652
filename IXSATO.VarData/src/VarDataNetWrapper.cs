/*
 * Exposes functions of the native vdatcpy.dll to managed callers as public static methods whose
 * names add a leading W. Each wrapper calls the private import of the same name, then calls
 * _controlfp from msvcrt.dll to reset the floating-point exception masks, and returns the native
 * result without checking or translating it. For imports that take fktptr and errptr, the wrapper
 * drops those two parameters from its own signature and passes 0 for both. The class has no
 * instance members or static fields, so nothing is carried between calls on the managed side.
 */
namespace IXSATO.VarData
{
	using System;
	using System.Runtime.InteropServices;
	using IXSATO.CodeRevision;

	/// <summary>
	/// Package: VarDataNetWrapper Lib (.NET wrapper class) 
	/// </summary>
	public class VarDataNetWrapper
	{
		/// <summary>
		/// Mask covering every floating-point exception-mask bit of the control word. It is passed
		/// as the second argument to _controlfp so that only these bits are changed, and as the new
		/// value, which masks every exception again, as .NET expects.
		/// </summary>
		private const int _MCW_EM = 0x0008001F;			// interrupt Exception Masks
		/// <summary>
		/// Bit that masks the invalid-operation exception, one of the bits under _MCW_EM.
		/// </summary>
		private const int _EM_INVALID =              0x00000010;
		


		// declaration of constants:
		public const int LEN_IPOSVTEXT		= 1016; 
		public const int LEN_IPOSVINFO		= 120; 
		public const int LEN_VDATMENU		= 50;
		public const int MAX_PROJECT		= 32768;
		
		
		// declaration of methods
		[DllImport("msvcrt.dll")]
		private static extern int _controlfp( int IN_New, int IN_Mask );

		/// <summary>
		/// Every import below binds by name to the export of the same name in vdatcpy.dll with the
		/// default character set. String parameters therefore go out as ANSI character pointers.
		/// Byte, int or ushort arrays are pinned and passed as pointers, so native writes land
		/// directly in the caller's array.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int OpenVarDataSession(Byte com);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int CloseVarDataSession();
		
		[DllImport ("vdatcpy.dll")]
		private static extern int MoviLinkInit(Byte com);
		
		/// <summary>
		/// Baud is an unsigned 16-bit value, so only rates from 0 to 65535 fit this signature.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int SetBaudrate(Byte com, UInt16 Baud);

		[DllImport ("vdatcpy.dll")]
		private static extern int MoviLinkClose();

		[DllImport ("vdatcpy.dll")]
		private static extern int GetParam(Byte com, Byte addr, UInt16 index);
		
		/// <summary>
		/// pTypStr is passed by reference, so the native function receives the address of the
		/// caller's single Byte variable, not an array.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int GetTypeString(Byte com, Byte addr, ref Byte pTypStr);
		
		/// <summary>
		/// All four codes come back through ref parameters; the caller's variables hold whatever
		/// the native function stored in them when it returns.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int GetSubErrorCodes(ref int ErrClass, ref int ErrCode, ref int AddHi, ref int AddLo);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int WriteCRC16(string filename);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int CheckCRC16(string filename);
		
		/// <summary>
		/// The byte count comes from DataLen, not from Data.Length, and neither this import nor its
		/// wrapper compares the two; as a UInt16 it caps one call at 65535 bytes.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern UInt16 CalcCRC16(byte[] Data, UInt16 DataLen);

		/// <summary>
		/// DataLen is passed by reference in both file-memory imports, so a value the native side
		/// stores there replaces the caller's value after the call.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int FileUploadMem(string filename, byte[] pbData, ref int DataLen);

		[DllImport ("vdatcpy.dll")]
		private static extern int FileDownloadMem(string filename, byte[] pbData, ref int DataLen);

		/// <summary>
		/// Unlike the other transfer imports, this one takes no com argument, only the address
		/// byte, a service id, the data buffer and a 16-bit length by reference.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int VarDataParam(byte addr, byte servid, byte[] data, ref UInt16 length);

		/// <summary>
		/// fktptr and errptr are declared as plain 32-bit ints here and in every later import that
		/// has them.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int VarDataUpload(Byte com, Byte addr, string filename, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int VarDataDownload(Byte com, Byte addr, string filename, int fktptr, int errptr);
		
		/// <summary>
		/// Same parameters as CurveVarDataUpload plus a trailing fRam int; nCurvePoint is by
		/// reference, so its value can change during the call.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int CurveVarDataUploadBase(Byte com, Byte addr, ref int nCurvePoint, int nCurve, int fktptr, int errptr, int fRam);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int CurveVarDataUpload(Byte com, Byte addr, ref int nCurvePoint, int nCurve, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int CurveVarDataUploadRAM(Byte com, Byte addr, ref int nCurvePoint, int nCurve, int fktptr, int errptr);
		
		/// <summary>
		/// The download form adds nDeviceType between nCurve and fktptr; arguments bind by
		/// position, so this order must match the native export.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int CurveVarDataDownload(Byte com, Byte addr, ref int nCurvePoint, int nCurve, int nDeviceType, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int TypeVarDataUpload(Byte com, Byte addr, ref int  nTypeLength, byte[] nTypeData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int TypeVarDataDownload(Byte com, Byte addr, ref int  nTypeLength, byte[] nTypeData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int TypeMotVarDataUpload(Byte com, Byte addr, byte[] nTypeData, int fktptr, int errptr);
		
		/// <summary>
		/// The IPOS import pairs differ in element type: this pair passes 4-byte int elements,
		/// while the Word pair below passes 2-byte ushort elements.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSVarDataUpload(Byte com, Byte addr, int nIposType, ref int  nIposLength, int[] nIposData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSVarDataDownload(Byte com, Byte addr, int nIposType, ref int  nIposLength, int[] nIposData, int nDeviceType, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSWordVarDataUpload(Byte com, Byte addr, int nIposType, ref int  nIposLength, ushort[] nIposData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSWordVarDataDownload(Byte com, Byte addr, int nIposType, ref int  nIposLength, ushort[] nIposData, int nDeviceType, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int AllVarDataUpload(Byte com, Byte addr, string filename, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int AllVarDataDownload(Byte com, Byte addr, string filename, int fktptr, int errptr);
		
		/// <summary>
		/// filter and index are forwarded as given; this is the only import that takes them.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int AllVarDataDownloadFilter(Byte com, Byte addr, string filename, int filter, int index, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int AllVarDataUploadMem(Byte com, Byte addr, byte[] pbData, ref int DataLen, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int AllVarDataDownloadMem(Byte com, Byte addr, byte[] pbData, ref int DataLen, int fktptr, int errptr);
		
		/// <summary>
		/// Service is a plain int forwarded unchanged alongside the buffer and the by-reference
		/// DataLength.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int BaseByteMemUpload(Byte com, Byte addr, int Service, byte[] pbData, ref int DataLength, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int BaseByteMemDownload(Byte com, Byte addr, int Service, byte[] pbData, ref int DataLength, int fktptr, int errptr);
		
		/// <summary>
		/// The IPOS text and info imports, like TypeMotVarDataUpload and the Shortmenu pair, take a
		/// buffer but no length argument, so no element count travels with the array.
		/// </summary>
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSTextVarDataUpload(Byte com, Byte addr, byte[] pbData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSTextVarDataDownload(Byte com, Byte addr, byte[] pbData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSInfoVarDataUpload(Byte com, Byte addr, byte[] pbData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int IPOSInfoVarDataDownload(Byte com, Byte addr, byte[] pbData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int ShortmenuVarDataUpload(Byte com, Byte addr, ushort[] pwData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int ShortmenuVarDataDownload(Byte com, Byte addr, ushort[] pwData, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int ProjectVarDataUpload(Byte com, Byte addr, Byte[] pbData, ref int nLength, int fktptr, int errptr);
		
		[DllImport ("vdatcpy.dll")]
		private static extern int ProjectVarDataDownload(Byte com, Byte addr, Byte[] pbData, ref int nLength, int fktptr, int errptr);
		
		
		// declaration of wrapper methods
		public static int WOpenVarDataSession(Byte com)
		{
			// The native result is held in x so the control-word reset can run before the method
			// returns it.
			int x = OpenVarDataSession(com);
			// Masks invalid-operation, divide-by-zero, overflow, underflow, inexact and denormal
			// again after each native call, whichever of them the native code unmasked. The
			// return value of _controlfp, the previous control word, is discarded.
			_controlfp(_MCW_EM, _MCW_EM);
			// Status codes are returned as the native function produced them; no exception is
			// raised for a failing code.
			return x;
		}
		
		public static int WCloseVarDataSession()
		{
			int x = CloseVarDataSession();
			// The reset follows the native call in every wrapper, so it also runs after a call
			// that returns an error code. It does not run if the call itself throws, for example
			// when the DLL or the export cannot be found.
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WMoviLinkInit(Byte com)
		{
			int x = MoviLinkInit(com);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WSetBaudrate(Byte com, UInt16 Baud)
		{
			int x = SetBaudrate(com, Baud);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}

		public static int WMoviLinkClose()
		{
			int x = MoviLinkClose();
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}

		public static int WGetParam(Byte com, Byte addr, UInt16 index)
		{
			int x = GetParam(com, addr, index);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WGetTypeString(Byte com, Byte addr, ref Byte pTypStr)
		{
			// The ref is forwarded, so the native write goes straight to the caller's variable.
			int x = GetTypeString(com, addr, ref pTypStr);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WGetSubErrorCodes(ref int ErrClass, ref int ErrCode, ref int AddHi, ref int AddLo)
		{
			int x = GetSubErrorCodes(ref ErrClass, ref ErrCode, ref AddHi, ref AddLo);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WWriteCRC16(string filename)
		{
			int x = WriteCRC16(filename);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WCheckCRC16(string filename)
		{
			int x = CheckCRC16(filename);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static UInt16 WCalcCRC16(byte[] Data, UInt16 DataLen)
		{
			// This wrapper returns a UInt16 value rather than an int status; the reset still runs
			// before it is returned.
			UInt16 x = CalcCRC16(Data, DataLen);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}

		public static int WFileUploadMem(string filename, byte[] pbData, ref int DataLen)
		{
			int x = FileUploadMem(filename, pbData, ref DataLen);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}

		public static int WFileDownloadMem(string filename, byte[] pbData, ref int DataLen)
		{
			int x = FileDownloadMem(filename, pbData, ref DataLen);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}

		public static int WVarDataParam(byte addr, byte servid, byte[] data, ref UInt16 length)
		{
			// length stays a UInt16 through the call, so values above 65535 cannot be passed.
			int x = VarDataParam(addr, servid, data, ref length);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}

		public static int WVarDataUpload(Byte com, Byte addr, string filename)
		{
			// The two trailing zeros fill fktptr and errptr; callers of this wrapper have no way
			// to supply other values.
			int x = VarDataUpload(com, addr, filename, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WVarDataDownload(Byte com, Byte addr, string filename)
		{
			int x = VarDataDownload(com, addr, filename, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WCurveVarDataUploadBase(Byte com, Byte addr, ref int nCurvePoint, int nCurve, int fRam)
		{
			// fRam is forwarded last, after the two zeros for fktptr and errptr, matching the
			// import's parameter order.
			int x = CurveVarDataUploadBase(com, addr, ref nCurvePoint, nCurve, 0, 0, fRam);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WCurveVarDataUpload(Byte com, Byte addr, ref int nCurvePoint, int nCurve)
		{
			// Identical in shape to WCurveVarDataUploadRAM; the two differ only in which native
			// export they call.
			int x = CurveVarDataUpload(com, addr, ref nCurvePoint, nCurve, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WCurveVarDataUploadRAM(Byte com, Byte addr, ref int nCurvePoint, int nCurve)
		{
			int x = CurveVarDataUploadRAM(com, addr, ref nCurvePoint, nCurve, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WCurveVarDataDownload(Byte com, Byte addr, ref int nCurvePoint, int nCurve, int nDeviceType)
		{
			// nDeviceType is placed before the two zeros, matching the download import's order.
			int x = CurveVarDataDownload(com, addr, ref nCurvePoint, nCurve, nDeviceType, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WTypeVarDataUpload(Byte com, Byte addr, ref int  nTypeLength, byte[] nTypeData)
		{
			// nTypeLength goes by reference and nTypeData is pinned for the call, so both may hold
			// native output afterwards.
			int x = TypeVarDataUpload(com, addr, ref nTypeLength, nTypeData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WTypeVarDataDownload(Byte com, Byte addr, ref int  nTypeLength, byte[] nTypeData)
		{
			int x = TypeVarDataDownload(com, addr, ref nTypeLength, nTypeData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WTypeMotVarDataUpload(Byte com, Byte addr, byte[] nTypeData)
		{
			// Only the buffer is passed; the wrapper neither checks nor sizes nTypeData.
			int x = TypeMotVarDataUpload(com, addr, nTypeData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSVarDataUpload(Byte com, Byte addr, int nIposType, ref int  nIposLength, int[] nIposData)
		{
			// nIposType and the by-reference nIposLength are forwarded unchanged with the int
			// buffer.
			int x = IPOSVarDataUpload(com, addr, nIposType, ref nIposLength, nIposData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSVarDataDownload(Byte com, Byte addr, int nIposType, ref int  nIposLength, int[] nIposData, int nDeviceType)
		{
			int x = IPOSVarDataDownload(com, addr, nIposType, ref nIposLength, nIposData, nDeviceType, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSWordVarDataUpload(Byte com, Byte addr, int nIposType, ref int  nIposLength, ushort[] nIposData)
		{
			// Same call pattern as WIPOSVarDataUpload, but the buffer is ushort[], 2 bytes per
			// element.
			int x = IPOSWordVarDataUpload(com, addr, nIposType, ref nIposLength, nIposData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSWordVarDataDownload(Byte com, Byte addr, int nIposType, ref int  nIposLength, ushort[] nIposData, int nDeviceType)
		{
			int x = IPOSWordVarDataDownload(com, addr, nIposType, ref nIposLength, nIposData, nDeviceType, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WAllVarDataUpload(Byte com, Byte addr, string filename)
		{
			// The file-based transfers hand filename to the native code as an ANSI string; the
			// wrapper does not check that the path exists.
			int x = AllVarDataUpload(com, addr, filename, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WAllVarDataDownload(Byte com, Byte addr, string filename)
		{
			int x = AllVarDataDownload(com, addr, filename, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WAllVarDataDownloadFilter(Byte com, Byte addr, string filename, int filter, int index)
		{
			// filter and index are forwarded unchanged between filename and the two zeros.
			int x = AllVarDataDownloadFilter(com, addr, filename, filter, index, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WAllVarDataUploadMem(Byte com, Byte addr, byte[] pbData, ref int DataLen)
		{
			// The Mem variants replace the filename with a byte buffer and a by-reference DataLen.
			int x = AllVarDataUploadMem(com, addr, pbData, ref DataLen, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WAllVarDataDownloadMem(Byte com, Byte addr, byte[] pbData, ref int DataLen)
		{
			int x = AllVarDataDownloadMem(com, addr, pbData, ref DataLen, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WBaseByteMemUpload(Byte com, Byte addr, int Service, byte[] pbData, ref int DataLength)
		{
			// Service is forwarded as given, ahead of the buffer and the by-reference DataLength.
			int x = BaseByteMemUpload(com, addr, Service, pbData, ref DataLength, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WBaseByteMemDownload(Byte com, Byte addr, int Service, byte[] pbData, ref int DataLength)
		{
			int x = BaseByteMemDownload(com, addr, Service, pbData, ref DataLength, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSTextVarDataUpload(Byte com, Byte addr, byte[] pbData)
		{
			// The buffer reaches the native function as a pinned pointer with no element count
			// beside it.
			int x = IPOSTextVarDataUpload(com, addr, pbData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSTextVarDataDownload(Byte com, Byte addr, byte[] pbData)
		{
			int x = IPOSTextVarDataDownload(com, addr, pbData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSInfoVarDataUpload(Byte com, Byte addr, byte[] pbData)
		{
			int x = IPOSInfoVarDataUpload(com, addr, pbData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WIPOSInfoVarDataDownload(Byte com, Byte addr, byte[] pbData)
		{
			int x = IPOSInfoVarDataDownload(com, addr, pbData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WShortmenuVarDataUpload(Byte com, Byte addr, ushort[] pwData)
		{
			// The shortmenu buffer is ushort[], so native code sees 16-bit elements.
			int x = ShortmenuVarDataUpload(com, addr, pwData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WShortmenuVarDataDownload(Byte com, Byte addr, ushort[] pwData)
		{
			int x = ShortmenuVarDataDownload(com, addr, pwData, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WProjectVarDataUpload(Byte com, Byte addr, Byte[] pbData, ref int nLength)
		{
			// nLength is forwarded by reference with the pinned pbData, as in the other
			// by-reference length transfers.
			int x = ProjectVarDataUpload(com, addr, pbData, ref nLength, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
		public static int WProjectVarDataDownload(Byte com, Byte addr, Byte[] pbData, ref int nLength)
		{
			// The same forward, reset and return order holds here as in every other wrapper in the
			// class.
			int x = ProjectVarDataDownload(com, addr, pbData, ref nLength, 0, 0);
			_controlfp(_MCW_EM, _MCW_EM);
			return x;
		}
		
	}// class
}// namespace
