/*
 * Stand-in for the native lzwrle.dll that 003's LzwWrap calls (BZIPCompress, BZIPDecompress).
 * Both work on whole buffers through Debian's libbz2; the return codes are libbz2's.
 * Built by 003's project: gcc -shared -fPIC -o liblzwrle.so lzwrle.c -lbz2
 */
#include <bzlib.h>

int BZIPCompress(char *lpDest, unsigned int *pdwDestLen, char *lpSrc, unsigned int dwSrcLen)
{
    return BZ2_bzBuffToBuffCompress(lpDest, pdwDestLen, lpSrc, dwSrcLen, 9, 0, 0);
}

int BZIPDecompress(char *lpDest, unsigned int *pdwDestLen, char *lpSrc, unsigned int dwSrcLen)
{
    return BZ2_bzBuffToBuffDecompress(lpDest, pdwDestLen, lpSrc, dwSrcLen, 0, 0);
}
