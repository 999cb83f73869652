/*
 * Stand-in for the drive and its driver DLL vdatcpy.dll, which 009's VarDataNetWrapper calls.
 * The device is a .vd0 image file named by the environment variable VDATCPY_DEVICE; it answers
 * on the COM port VDATCPY_PORT (default 1) at the address VDATCPY_ADDR (default 0), every other
 * port or address has no device. Reads come from the image, writes change it. Also provides
 * _controlfp, which Mono's msvcrt (libc) lacks; it leaves the control word unchanged.
 * Built by 009's project: gcc -shared -fPIC -o libvdatcpy.so vdatcpy.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define E_SESSION 1   /* no session open on this port */
#define E_DEVICE  2   /* no device at this port/address */
#define E_FILE    3   /* file missing, damaged or not writable */
#define E_BLOCK   4   /* the image has no such data block */
#define E_ARG     5   /* argument out of range, buffer too small */

#define DT_PARAM 1
#define DT_PARAMTAB 2
#define DT_PROJECT 5
#define DT_CURVE 6
#define DT_TYPE 7
#define DT_MENU 9
#define DT_IPOSTEXT 10
#define DT_IPOSINFO 11
#define DT_IDENT 100

#define MAXBLOCKS 256
typedef struct { unsigned char typ, gran, res; int len, addr; int size; unsigned char *data; } Block;
typedef struct { int n; Block b[MAXBLOCKS]; unsigned char end[8]; } Image;

static int session_com = 0, link_com = 0, baud = 9600, last_error = 0;
static unsigned int control_word = 0x9001F;

static int fail(int code) { last_error = code; return -code; }

int _controlfp(int IN_New, int IN_Mask) { (void)IN_New; (void)IN_Mask; return (int)control_word; }

static unsigned short crc_of(const unsigned char *d, long n)
{
    unsigned short crc = 0xFFFF;
    for (long i = 0; i < n; i++) {
        crc ^= (unsigned short)(d[i] << 8);
        for (int bit = 0; bit < 8; bit++)
            crc = (crc & 0x8000) ? (unsigned short)((crc << 1) ^ 0x1021) : (unsigned short)(crc << 1);
    }
    return crc;
}

unsigned short CalcCRC16(unsigned char *Data, unsigned short DataLen) { return crc_of(Data, DataLen); }

/* The driver takes Windows paths: a backslash separates folders as '/' does. */
static FILE *open_path(const char *name, const char *mode)
{
    char path[4096];
    snprintf(path, sizeof path, "%s", name);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    return fopen(path, mode);
}

static unsigned char *read_file(const char *name, long *n)
{
    FILE *f = open_path(name, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); *n = ftell(f); fseek(f, 0, SEEK_SET);
    unsigned char *d = malloc(*n > 0 ? *n : 1);
    if (fread(d, 1, *n, f) != (size_t)*n) { free(d); d = NULL; }
    fclose(f);
    return d;
}

static void free_image(Image *im) { for (int i = 0; i < im->n; i++) free(im->b[i].data); im->n = 0; }

/* Blocks as VDParse reads them: "VARP" 1, 8-byte headers, zero bytes pad to 5 + k*128, end block 0xFF, CRC. */
static int parse(const unsigned char *d, long n, Image *im)
{
    im->n = 0;
    if (n < 7 || memcmp(d, "VARP\x01", 5) != 0 || crc_of(d, n - 2) != ((d[n - 2] << 8) | d[n - 1])) return -1;
    long end = n - 2, p = 5;
    while (p < end) {
        if (d[p] == 0) { p = 5 + ((p - 5) / 128 + 1) * 128; continue; }
        if (p + 8 > end || d[p] != 7) break;
        if (d[p + 1] == 0xFF) { memcpy(im->end, d + p, 8); return 0; }
        Block *b = &im->b[im->n];
        b->typ = d[p + 1]; b->gran = d[p + 2]; b->res = d[p + 3];
        b->len = (d[p + 4] << 8) | d[p + 5]; b->addr = (d[p + 6] << 8) | d[p + 7];
        b->size = (b->typ == DT_IDENT ? 30 : b->len) * b->gran;
        if (p + 8 + b->size > end || im->n >= MAXBLOCKS) break;
        b->data = malloc(b->size > 0 ? b->size : 1);
        memcpy(b->data, d + p + 8, b->size);
        im->n++;
        p += 8 + b->size;
    }
    free_image(im);
    return -1;
}

static long serialize(const Image *im, unsigned char **out)
{
    long n = 5 + 8 + 2;
    for (int i = 0; i < im->n; i++) n += 8 + im->b[i].size;
    unsigned char *d = malloc(n), *p = d + 5;
    memcpy(d, "VARP\x01", 5);
    for (int i = 0; i < im->n; i++) {
        const Block *b = &im->b[i];
        p[0] = 7; p[1] = b->typ; p[2] = b->gran; p[3] = b->res;
        p[4] = b->len >> 8; p[5] = b->len; p[6] = b->addr >> 8; p[7] = b->addr;
        memcpy(p + 8, b->data, b->size);
        p += 8 + b->size;
    }
    memcpy(p, im->end, 8);
    unsigned short crc = crc_of(d, n - 2);
    d[n - 2] = crc >> 8; d[n - 1] = crc & 0xFF;
    *out = d;
    return n;
}

static int load_file(const char *name, Image *im)
{
    long n; unsigned char *d = read_file(name, &n);
    int r = d ? parse(d, n, im) : -1;
    free(d);
    return r;
}

static int save_file(const char *name, const Image *im)
{
    unsigned char *d; long n = serialize(im, &d);
    FILE *f = open_path(name, "wb");
    int ok = f && fwrite(d, 1, n, f) == (size_t)n;
    if (f) fclose(f);
    free(d);
    return ok ? 0 : -1;
}

static int env_int(const char *name, int def) { const char *v = getenv(name); return v ? atoi(v) : def; }

/* Checks session and device and loads the device image. */
static int open_device(unsigned char com, unsigned char addr, Image *im)
{
    if (session_com == 0 || session_com != com) return fail(E_SESSION);
    const char *dev = getenv("VDATCPY_DEVICE");
    if (!dev || com != env_int("VDATCPY_PORT", 1) || addr != env_int("VDATCPY_ADDR", 0)) return fail(E_DEVICE);
    if (load_file(dev, im) != 0) return fail(E_DEVICE);
    return 0;
}

static int store_device(Image *im)
{
    int r = save_file(getenv("VDATCPY_DEVICE"), im) == 0 ? 0 : fail(E_FILE);
    free_image(im);
    return r;
}

static Block *find(Image *im, int typ, int nth)
{
    for (int i = 0; i < im->n; i++)
        if (im->b[i].typ == typ && nth-- == 0) return &im->b[i];
    return NULL;
}

static Block *find_addr(Image *im, int typ, int addr)
{
    for (int i = 0; i < im->n; i++)
        if (im->b[i].typ == typ && im->b[i].addr == addr) return &im->b[i];
    return NULL;
}

static void set_data(Block *b, const unsigned char *data, int size)
{
    free(b->data);
    b->data = malloc(size > 0 ? size : 1);
    memcpy(b->data, data, size);
    b->size = size;
    b->len = b->gran ? size / b->gran : size;
}

static long be(const unsigned char *p, int n) { long v = 0; for (int i = 0; i < n; i++) v = (v << 8) | p[i]; return v; }

static int device_type(Image *im) { Block *b = find(im, DT_IDENT, 0); return (b && b->size >= 4) ? (int)be(b->data, 4) : -1; }

/* ---- session ---- */
int OpenVarDataSession(unsigned char com)
{
    if (com < 1 || com > 9) return fail(E_ARG);
    session_com = com;
    return 0;
}

int CloseVarDataSession(void) { if (!session_com) return fail(E_SESSION); session_com = 0; return 0; }
int MoviLinkInit(unsigned char com) { if (com < 1 || com > 9) return fail(E_ARG); link_com = com; return 0; }
int SetBaudrate(unsigned char com, unsigned short Baud)
{
    if (link_com != com) return fail(E_SESSION);
    if (Baud != 9600 && Baud != 57600) return fail(E_ARG);
    baud = Baud;
    return 0;
}
int MoviLinkClose(void) { if (!link_com) return fail(E_SESSION); link_com = 0; return 0; }

int GetSubErrorCodes(int *ErrClass, int *ErrCode, int *AddHi, int *AddLo)
{
    *ErrClass = last_error ? 0x08 : 0;
    *ErrCode = last_error;
    *AddHi = session_com;
    *AddLo = baud;
    return last_error;
}

/* ---- parameters ---- */
static int param_value(Image *im, int index, long *value)
{
    if (index == 8301) { int t = device_type(im); if (t < 0) return -1; *value = t; return 0; }
    for (int i = 0; i < im->n; i++) {
        Block *b = &im->b[i];
        if (b->typ == DT_PARAM && b->gran == 4 && index >= b->addr && index < b->addr + b->len) {
            *value = (int)be(b->data + (index - b->addr) * 4, 4);
            return 0;
        }
    }
    return -1;
}

int GetParam(unsigned char com, unsigned char addr, unsigned short index)
{
    Image im; long v;
    int r = open_device(com, addr, &im);
    if (r) return r;
    r = param_value(&im, index, &v) == 0 ? (int)v : fail(E_BLOCK);
    free_image(&im);
    return r;
}

int GetTypeString(unsigned char com, unsigned char addr, unsigned char *pTypStr)
{
    Image im;
    int r = open_device(com, addr, &im);
    if (r) return r;
    sprintf((char *)pTypStr, "%08X", device_type(&im));
    free_image(&im);
    return 0;
}

/* servid 1: read, 2: write; data = index (2 bytes), value (4 bytes), high byte first */
int VarDataParam(unsigned char addr, unsigned char servid, unsigned char *data, unsigned short *length)
{
    Image im; long v;
    int r = open_device((unsigned char)session_com, addr, &im);
    if (r) return r;
    int index = (int)be(data, 2);
    if (servid == 1) {
        r = param_value(&im, index, &v) == 0 ? 0 : fail(E_BLOCK);
        if (!r) { for (int i = 0; i < 4; i++) data[2 + i] = (unsigned char)(v >> (24 - 8 * i)); *length = 6; }
        free_image(&im);
        return r;
    }
    if (servid != 2 || *length < 6) { free_image(&im); return fail(E_ARG); }
    for (int i = 0; i < im.n; i++) {
        Block *b = &im.b[i];
        if (b->typ == DT_PARAM && b->gran == 4 && index >= b->addr && index < b->addr + b->len) {
            memcpy(b->data + (index - b->addr) * 4, data + 2, 4);
            return store_device(&im);
        }
    }
    free_image(&im);
    return fail(E_BLOCK);
}

/* ---- CRC and files ---- */
int CheckCRC16(const char *filename)
{
    long n; unsigned char *d = read_file(filename, &n);
    if (!d) return fail(E_FILE);
    int ok = n >= 2 && crc_of(d, n - 2) == ((d[n - 2] << 8) | d[n - 1]);
    free(d);
    return ok ? 0 : fail(E_FILE);
}

int WriteCRC16(const char *filename)
{
    long n; unsigned char *d = read_file(filename, &n);
    if (!d || n < 2) { free(d); return fail(E_FILE); }
    unsigned short crc = crc_of(d, n - 2);
    d[n - 2] = crc >> 8; d[n - 1] = crc & 0xFF;
    FILE *f = open_path(filename, "wb");
    int ok = f && fwrite(d, 1, n, f) == (size_t)n;
    if (f) fclose(f);
    free(d);
    return ok ? 0 : fail(E_FILE);
}

int FileUploadMem(const char *filename, unsigned char *pbData, int *DataLen)
{
    long n; unsigned char *d = read_file(filename, &n);
    if (!d) return fail(E_FILE);
    int r = n <= *DataLen ? 0 : fail(E_ARG);
    if (!r) { memcpy(pbData, d, n); *DataLen = (int)n; }
    free(d);
    return r;
}

int FileDownloadMem(const char *filename, unsigned char *pbData, int *DataLen)
{
    FILE *f = open_path(filename, "wb");
    int ok = f && fwrite(pbData, 1, *DataLen, f) == (size_t)*DataLen;
    if (f) fclose(f);
    return ok ? 0 : fail(E_FILE);
}

/* ---- all data ---- */
int AllVarDataUpload(unsigned char com, unsigned char addr, const char *filename, int fktptr, int errptr)
{
    Image im;
    int r = open_device(com, addr, &im);
    if (r) return r;
    r = save_file(filename, &im) == 0 ? 0 : fail(E_FILE);
    free_image(&im);
    return r;
}

/* Replaces the image's blocks of type filter (all types for filter < 0; only the index-th of them for index >= 0) from the file. */
int AllVarDataDownloadFilter(unsigned char com, unsigned char addr, const char *filename, int filter, int index, int fktptr, int errptr)
{
    Image im, neu;
    int r = open_device(com, addr, &im);
    if (r) return r;
    if (load_file(filename, &neu) != 0) { free_image(&im); return fail(E_FILE); }
    if (filter < 0) { free_image(&im); return store_device(&neu); }
    int nth = 0;
    for (int i = 0; i < neu.n; i++) {
        if (neu.b[i].typ != filter) continue;
        if (index < 0 || nth == index) {
            Block *alt = find(&im, filter, nth);
            if (alt) { alt->gran = neu.b[i].gran; alt->addr = neu.b[i].addr; set_data(alt, neu.b[i].data, neu.b[i].size); alt->len = neu.b[i].len; }
            else if (im.n < MAXBLOCKS) { im.b[im.n] = neu.b[i]; im.b[im.n].data = NULL; set_data(&im.b[im.n], neu.b[i].data, neu.b[i].size); im.b[im.n].len = neu.b[i].len; im.n++; }
        }
        nth++;
    }
    free_image(&neu);
    return store_device(&im);
}

int AllVarDataDownload(unsigned char com, unsigned char addr, const char *filename, int fktptr, int errptr)
{
    return AllVarDataDownloadFilter(com, addr, filename, -1, -1, fktptr, errptr);
}

int AllVarDataUploadMem(unsigned char com, unsigned char addr, unsigned char *pbData, int *DataLen, int fktptr, int errptr)
{
    Image im; unsigned char *d;
    int r = open_device(com, addr, &im);
    if (r) return r;
    long n = serialize(&im, &d);
    free_image(&im);
    r = n <= *DataLen ? 0 : fail(E_ARG);
    if (!r) { memcpy(pbData, d, n); *DataLen = (int)n; }
    free(d);
    return r;
}

int AllVarDataDownloadMem(unsigned char com, unsigned char addr, unsigned char *pbData, int *DataLen, int fktptr, int errptr)
{
    Image im, neu;
    int r = open_device(com, addr, &im);
    if (r) return r;
    free_image(&im);
    if (parse(pbData, *DataLen, &neu) != 0) return fail(E_FILE);
    return store_device(&neu);
}

/* Parameters only: ident and parameter blocks. */
int VarDataUpload(unsigned char com, unsigned char addr, const char *filename, int fktptr, int errptr)
{
    Image im;
    int r = open_device(com, addr, &im);
    if (r) return r;
    int k = 0;
    for (int i = 0; i < im.n; i++) {
        if (im.b[i].typ == DT_IDENT || im.b[i].typ == DT_PARAM) im.b[k++] = im.b[i];
        else free(im.b[i].data);
    }
    im.n = k;
    r = save_file(filename, &im) == 0 ? 0 : fail(E_FILE);
    free_image(&im);
    return r;
}

int VarDataDownload(unsigned char com, unsigned char addr, const char *filename, int fktptr, int errptr)
{
    return AllVarDataDownloadFilter(com, addr, filename, DT_PARAM, -1, fktptr, errptr);
}

/* ---- one section: copy a block out or replace its data ---- */
static int section_up(unsigned char com, unsigned char addr, Block *(*pick)(Image *, int, int), int typ, int key,
                      unsigned char *buf, int cap, int *len)
{
    Image im;
    int r = open_device(com, addr, &im);
    if (r) return r;
    Block *b = pick(&im, typ, key);
    r = !b ? fail(E_BLOCK) : (b->size > cap ? fail(E_ARG) : 0);
    if (!r) { memcpy(buf, b->data, b->size); if (len) *len = b->size; }
    free_image(&im);
    return r;
}

static int section_down(unsigned char com, unsigned char addr, Block *(*pick)(Image *, int, int), int typ, int key,
                        const unsigned char *buf, int size, int devtype)
{
    Image im;
    int r = open_device(com, addr, &im);
    if (r) return r;
    Block *b = pick(&im, typ, key);
    if (!b || (devtype >= 0 && devtype != device_type(&im))) { free_image(&im); return fail(b ? E_ARG : E_BLOCK); }
    set_data(b, buf, size);
    return store_device(&im);
}

int BaseByteMemUpload(unsigned char com, unsigned char addr, int Service, unsigned char *pbData, int *DataLength, int f, int e)
{ return section_up(com, addr, find, Service, 0, pbData, *DataLength, DataLength); }
int BaseByteMemDownload(unsigned char com, unsigned char addr, int Service, unsigned char *pbData, int *DataLength, int f, int e)
{ return section_down(com, addr, find, Service, 0, pbData, *DataLength, -1); }

int TypeVarDataUpload(unsigned char com, unsigned char addr, int *nTypeLength, unsigned char *nTypeData, int f, int e)
{ return section_up(com, addr, find, DT_TYPE, 0, nTypeData, *nTypeLength, nTypeLength); }
int TypeVarDataDownload(unsigned char com, unsigned char addr, int *nTypeLength, unsigned char *nTypeData, int f, int e)
{ return section_down(com, addr, find, DT_TYPE, 0, nTypeData, *nTypeLength, -1); }

/* The motor part of the type plate: its first 120 bytes. */
int TypeMotVarDataUpload(unsigned char com, unsigned char addr, unsigned char *nTypeData, int f, int e)
{
    unsigned char buf[65536]; int len;
    int r = section_up(com, addr, find, DT_TYPE, 0, buf, sizeof buf, &len);
    if (!r) memcpy(nTypeData, buf, len < 120 ? len : 120);
    return r;
}

int IPOSTextVarDataUpload(unsigned char com, unsigned char addr, unsigned char *pbData, int f, int e)
{ return section_up(com, addr, find, DT_IPOSTEXT, 0, pbData, 1016, NULL); }
int IPOSTextVarDataDownload(unsigned char com, unsigned char addr, unsigned char *pbData, int f, int e)
{ return section_down(com, addr, find, DT_IPOSTEXT, 0, pbData, 1016, -1); }
int IPOSInfoVarDataUpload(unsigned char com, unsigned char addr, unsigned char *pbData, int f, int e)
{ return section_up(com, addr, find, DT_IPOSINFO, 0, pbData, 120, NULL); }
int IPOSInfoVarDataDownload(unsigned char com, unsigned char addr, unsigned char *pbData, int f, int e)
{ return section_down(com, addr, find, DT_IPOSINFO, 0, pbData, 120, -1); }

int ProjectVarDataUpload(unsigned char com, unsigned char addr, unsigned char *pbData, int *nLength, int f, int e)
{ return section_up(com, addr, find, DT_PROJECT, 0, pbData, *nLength, nLength); }
int ProjectVarDataDownload(unsigned char com, unsigned char addr, unsigned char *pbData, int *nLength, int f, int e)
{ return section_down(com, addr, find, DT_PROJECT, 0, pbData, *nLength, -1); }

/* Short menu: 50 words, high byte first in the block. */
int ShortmenuVarDataUpload(unsigned char com, unsigned char addr, unsigned short *pwData, int f, int e)
{
    unsigned char buf[100]; int len;
    int r = section_up(com, addr, find, DT_MENU, 0, buf, sizeof buf, &len);
    for (int i = 0; !r && i < 50; i++) pwData[i] = 2 * i + 1 < len ? (unsigned short)be(buf + 2 * i, 2) : 0;
    return r;
}
int ShortmenuVarDataDownload(unsigned char com, unsigned char addr, unsigned short *pwData, int f, int e)
{
    unsigned char buf[100];
    for (int i = 0; i < 50; i++) { buf[2 * i] = pwData[i] >> 8; buf[2 * i + 1] = pwData[i] & 0xFF; }
    return section_down(com, addr, find, DT_MENU, 0, buf, sizeof buf, -1);
}

/* IPOS: nIposType 0 is the program (parameter table at 16000), 1 the variables (11000). */
static int ipos_addr(int typ) { return typ == 0 ? 16000 : typ == 1 ? 11000 : -1; }

static int ipos_up(unsigned char com, unsigned char addr, int typ, int *len, void *out, int wort)
{
    unsigned char buf[65536]; int n;
    if (ipos_addr(typ) < 0) return fail(E_ARG);
    int r = section_up(com, addr, find_addr, DT_PARAMTAB, ipos_addr(typ), buf, sizeof buf, &n);
    if (r) return r;
    int step = wort ? 2 : 4, count = n / step;
    if (count > *len) return fail(E_ARG);
    for (int i = 0; i < count; i++)
        if (wort) ((unsigned short *)out)[i] = (unsigned short)be(buf + 2 * i, 2);
        else ((int *)out)[i] = (int)be(buf + 4 * i, 4);
    *len = count;
    return 0;
}

static int ipos_down(unsigned char com, unsigned char addr, int typ, int len, const void *in, int wort, int devtype)
{
    int step = wort ? 2 : 4;
    if (ipos_addr(typ) < 0 || len < 0 || len * step > 65536) return fail(E_ARG);
    unsigned char *buf = malloc(len * step + 1);
    for (int i = 0; i < len; i++)
        for (int k = 0; k < step; k++)
            buf[i * step + k] = (unsigned char)((wort ? ((const unsigned short *)in)[i] : (unsigned int)((const int *)in)[i]) >> (8 * (step - 1 - k)));
    int r = section_down(com, addr, find_addr, DT_PARAMTAB, ipos_addr(typ), buf, len * step, devtype);
    free(buf);
    return r;
}

int IPOSVarDataUpload(unsigned char com, unsigned char addr, int t, int *len, int *d, int f, int e) { return ipos_up(com, addr, t, len, d, 0); }
int IPOSWordVarDataUpload(unsigned char com, unsigned char addr, int t, int *len, unsigned short *d, int f, int e) { return ipos_up(com, addr, t, len, d, 1); }
int IPOSVarDataDownload(unsigned char com, unsigned char addr, int t, int *len, int *d, int dev, int f, int e) { return ipos_down(com, addr, t, *len, d, 0, dev); }
int IPOSWordVarDataDownload(unsigned char com, unsigned char addr, int t, int *len, unsigned short *d, int dev, int f, int e) { return ipos_down(com, addr, t, *len, d, 1, dev); }

/* Curves: nCurve is the curve's number (its curve block); the calls report or set its point count. */
int CurveVarDataUploadBase(unsigned char com, unsigned char addr, int *nCurvePoint, int nCurve, int f, int e, int fRam)
{
    Image im;
    int r = open_device(com, addr, &im);
    if (r) return r;
    Block *b = find(&im, DT_CURVE, nCurve);
    r = b ? 0 : fail(E_BLOCK);
    if (b) *nCurvePoint = b->len;
    free_image(&im);
    return r;
}
int CurveVarDataUpload(unsigned char com, unsigned char addr, int *p, int n, int f, int e) { return CurveVarDataUploadBase(com, addr, p, n, f, e, 0); }
int CurveVarDataUploadRAM(unsigned char com, unsigned char addr, int *p, int n, int f, int e) { return CurveVarDataUploadBase(com, addr, p, n, f, e, 1); }

int CurveVarDataDownload(unsigned char com, unsigned char addr, int *nCurvePoint, int nCurve, int nDeviceType, int f, int e)
{
    Image im;
    int r = open_device(com, addr, &im);
    if (r) return r;
    Block *b = find(&im, DT_CURVE, nCurve);
    if (!b || nDeviceType != device_type(&im) || *nCurvePoint < 0 || *nCurvePoint * b->gran > 65536) { free_image(&im); return fail(b ? E_ARG : E_BLOCK); }
    unsigned char *d = calloc(*nCurvePoint * b->gran + 1, 1);
    memcpy(d, b->data, b->size < *nCurvePoint * b->gran ? b->size : *nCurvePoint * b->gran);
    set_data(b, d, *nCurvePoint * b->gran);
    free(d);
    return store_device(&im);
}
