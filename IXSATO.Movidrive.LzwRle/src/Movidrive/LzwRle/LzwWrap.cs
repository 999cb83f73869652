/*
 * Exposes two native compress and decompress calls from lzwrle.dll as static methods that return a
 * status enum, with overloads that take the source length from the array. Two higher-level helpers
 * build on them. The byte-array decompressor guesses an output size, retries once with a doubled
 * buffer when the call reports it full, and returns a trimmed copy. The file compressor reads the
 * whole file, compresses it into a sized buffer and trims the output the same way. Both helpers
 * return an empty array for missing or empty input and for any non-OK status.
 */
using System;
using System.Runtime.InteropServices;
using IXSATO.CodeRevision;

namespace IXSATO.Movidrive.LzwRle
{
    public abstract class LzwWrap
    {
        /// <summary>
        /// The wrappers cast the native int straight to this enum, so these values must match the
        /// library's return codes. An unlisted code still casts without error and simply fails
        /// every BZ_OK check.
        /// </summary>
        public enum BZERR
        {
            BZ_OK = 0 ,
		    BZ_RUN_OK           = 1,
		    BZ_FLUSH_OK         = 2,
		    BZ_FINISH_OK        = 3,
		    BZ_STREAM_END       = 4,
		    BZ_SEQUENCE_ERROR   = (-1),
		    BZ_PARAM_ERROR      = (-2),
		    BZ_MEM_ERROR        = (-3),
		    BZ_DATA_ERROR       = (-4),
		    BZ_DATA_ERROR_MAGIC = (-5),
		    BZ_IO_ERROR         = (-6),
		    BZ_UNEXPECTED_EOF   = (-7),
		    BZ_OUTBUFF_FULL     = (-8),
		    BZ_CONFIG_ERROR     = (-9)
        }

        /// <summary>
        /// Callers pass the destination capacity in pdwDestLen and then read it back as the number
        /// of bytes produced.
        /// </summary>
        [DllImport("lzwrle.dll")]
        private static extern int BZIPCompress(byte[] lpDest, ref UInt32 pdwDestLen, byte[] lpSrc, UInt32 dwSrcLen);

        [DllImport("lzwrle.dll")]
        private static extern int BZIPDecompress(byte[] lpDest, ref UInt32 pdwDestLen, byte[] lpSrc, UInt32 dwSrcLen);

        public LzwWrap()
        {
        }

        public static BZERR BZipCompress(byte[] lpDest, ref UInt32 pdwDestLen, byte[] lpSrc, UInt32 dwSrcLen)
        {
            return (BZERR) BZIPCompress(lpDest, ref pdwDestLen, lpSrc, dwSrcLen);
        }

        public static BZERR BZipCompress(byte[] lpDest, ref UInt32 pdwDestLen, byte[] lpSrc)
        {
            // A null lpSrc throws here, before the native call.
            return BZipCompress(lpDest, ref pdwDestLen, lpSrc, (UInt32) lpSrc.Length);
        }

        public static BZERR BZipDecompress(byte[] lpDest, ref UInt32 pdwDestLen, byte[] lpSrc, UInt32 dwSrcLen)
        {
            return (BZERR) BZIPDecompress(lpDest, ref pdwDestLen, lpSrc, dwSrcLen);
        }
        public static BZERR BZipDecompress(byte[] lpDest, ref UInt32 pdwDestLen, byte[] lpSrc)
        {
            return BZipDecompress(lpDest, ref pdwDestLen, lpSrc, (UInt32)lpSrc.Length);
        }

        /// <summary>
        /// Entpacken eins byte-Arrays in ein byte-Array
        /// </summary>
        public static byte[] BZipDecompress(byte[] pbQuelle)
        {
            // The same empty array is returned for null input, empty input and failure, so callers
            // cannot tell these cases apart.
            byte[] result = new byte[0];

            if (pbQuelle == null)
            {
                return result;
            }

            if (pbQuelle.Length == 0)
            {
                return result;
            }

            UInt32 dwSrcLen  = (UInt32) pbQuelle.Length;
            // The output size is a guess from the input size: 2000 input bytes give 2000*10+100000
            // = 120000.
            UInt32 dwDestLen = dwSrcLen * 10 + 100000;
            
            byte[] pbZiel    = new byte[dwDestLen];


            BZERR iErr = BZipDecompress(pbZiel,
                                        ref dwDestLen,
                                        pbQuelle,
                                        dwSrcLen);

            // Only one retry is made. If the doubled buffer is still too small, iErr stays non-OK
            // and the empty result is returned.
            if (BZERR.BZ_OUTBUFF_FULL == iErr)
            {
                // In the example this becomes 240000, and it resets the capacity the native call
                // reads.
                dwDestLen = (UInt32) (pbZiel.Length * 2);
                pbZiel    =  new byte[dwDestLen];
                iErr = BZipDecompress(pbZiel,
                            ref dwDestLen,
                            pbQuelle);
            }

            // Only the reported dwDestLen bytes are copied, which drops the unused tail of the
            // oversized buffer.
            if ( (BZERR.BZ_OK == iErr) && (dwDestLen > 0) )
            {
                result = new byte[dwDestLen];
                Array.Copy(pbZiel,
                            0,
                            result ,
                            0,
                            dwDestLen);
            }
            return result;
        }

        public static byte[] BZipCompress(string filename)
        {
            byte[] compressed = new byte[0];
            // A missing file yields an empty array instead of an exception from opening it.
            if (!System.IO.File.Exists(filename))
            {
                return compressed;
            }

            System.IO.FileInfo fi = new System.IO.FileInfo(filename);
            
            UInt32 dwSrcLen  = (UInt32) fi.Length;
            // The capacity is the source size plus one percent plus 600: a 1000-byte file gives
            // 1000+10+600 = 1610.
            UInt32 dwDestLen = dwSrcLen + dwSrcLen / 100 + 600;
           
            if (dwSrcLen == 0)
            {
                return compressed;
            }

            byte[] content    = new byte[dwSrcLen];
            byte[] pbZiel     = new byte[dwDestLen];

            System.IO.FileStream fs = null;
            try
            {
                fs = new System.IO.FileStream(filename, 
                                              System.IO.FileMode.Open, 
                                              System.IO.FileAccess.Read,
                                              System.IO.FileShare.Read);
                // The whole file is read with one call into a buffer sized from FileInfo.
                fs.Read(content, 0, (int) dwSrcLen);

                BZERR iErr = BZipCompress(    pbZiel,
                                              ref dwDestLen,
                                              content,
                                              dwSrcLen);

                if ( (BZERR.BZ_OK == iErr) && (dwDestLen > 0) )
                {
                    compressed =  new byte[dwDestLen];
                    Array.Copy(pbZiel,
                               0,
                               compressed,
                               0,
                               dwDestLen);
                }
            }
            finally
            {
                // This runs even if reading or compressing throws, so the file handle is released.
                if (fs!=null) fs.Close();
            }

            return compressed;
        }
    }
}
