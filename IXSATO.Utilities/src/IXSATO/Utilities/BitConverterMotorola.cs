/*
 * Converts unsigned 16- and 32-bit values to and from bytes in the reverse of BitConverter's byte
 * order, which is big-endian on a little-endian machine.
 */
using System;

namespace IXSATO.Utilities
{
    public abstract class BitConverterMotorola
    {
        public static byte[] GetBytes(UInt32 wert)
        {
            byte[] arr = BitConverter.GetBytes(wert);
            Array.Reverse(arr);
            return arr;
        }

        public static byte[] GetBytes(UInt16 wert)
        {
            byte[] arr = BitConverter.GetBytes(wert);
            Array.Reverse(arr);
            return arr;
        }

        public static UInt32 ToUInt32(byte[] arr, int offset)
        {
            byte[] temp_arr = new byte[4];
            // Working on a copy leaves the caller's array unreversed; fewer than four bytes from
            // offset makes Array.Copy throw.
            Array.Copy(arr, offset, temp_arr, 0, 4);
            Array.Reverse(temp_arr);

            return BitConverter.ToUInt32(temp_arr, 0);
        }
    }
}
