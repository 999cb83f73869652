/*
 * Static helpers that reverse integer byte order into big-endian (Motorola) order, pack four bytes
 * into one Int32, and advance an offset in block-size steps.
 */
using System;
using System.Windows.Forms;


namespace IXSATO.VarData.Interpreter
{
  /// <summary>
  /// Zusammenfassung für Allg_Funktion.
  /// </summary>
  public class AllgFunktion
  {
    public AllgFunktion()
    {
    }

    /// <summary>
    /// Reverses all four bytes, e.g. 0x11223344 becomes 0x44332211.
    /// </summary>
    public static Int32 IntToMotorola(Int32 nWert)
    {
      Int32 nReturn;

      nReturn = (nWert >> 24) & 0xff;
      nReturn = nReturn + (((nWert >> 16) & 0xff) << 8);
      nReturn = nReturn + (((nWert >> 8) & 0xff) << 16);
      nReturn = nReturn + ((nWert & 0xff) << 24);

      return nReturn;
    }

    /// <summary>
    /// Swaps the two bytes, e.g. 0x1234 becomes 0x3412.
    /// </summary>
    public static Int32 WordToMotorola(UInt16 usWert)
    {
      Int32 nReturn;

      nReturn = (usWert >> 8) & 0xff;
      nReturn = nReturn + (((usWert) & 0xff) << 8);

      return nReturn;
    }

    /// <summary>
    /// Keeps only the low byte of each argument, with IntHH as the top byte.
    /// </summary>
    public static Int32 AddInts(Int32 IntHH, Int32 IntHL, Int32 IntLH, Int32 IntLL)
    {
      Int32 nReturn;

      nReturn = (IntHH & 0xff) << 24;
      nReturn = nReturn + ((IntHL & 0xff) << 16);
      nReturn = nReturn + ((IntLH & 0xff) << 8);
      nReturn = nReturn + (IntLL & 0xff);
      return (nReturn);
    }

    /// <summary>
    /// Returns the first StartOffset + n*Blocksize above Offset, e.g. (10, 0, 4) gives 12.
    /// </summary>
    public static int CalcOffset(int Offset, int StartOffset, int Blocksize)
    {
      int OffsetMod = StartOffset;

      while (OffsetMod <= Offset)
      {
        OffsetMod += Blocksize;
      }
      return OffsetMod;
    }
  }
}
