/* Stand-in for the lost native half of 112 (ImportSDTS.dll): the SDTS raster readers. The cell values are read from
   the ISO 8211 module "<path and base>CEL0.DDF": its data descriptive record gives the CELL field's subfield formats
   (A, I, R: character, fixed width or ended by the unit terminator; B(16), B(32): big-endian signed integers;
   BFP32, BFP64: big-endian IEEE reals; a leading count repeats a format, a last parenthesized group repeats to the
   field's end), and each data record's CELL field holds the row (ROWI), the first column (COLI) and that row's values
   from there on. A value equal to one of the two void values (void, fill) given in arrVoidVal is written as NoValue.
   Rows are numbered as the file numbers them; the whole-grid readers place row r at (r - first row) * columns, the row
   readers keep RowBeg to RowEnd. Strings are the managed side's UTF-16 text. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar;

#define FT 0x1e
#define UT 0x1f
#define MAX_FORMATS 64

typedef struct { char type; int width; } Format;   /* width 0: ended by the unit terminator */

typedef struct
{
    Format formats[MAX_FORMATS];
    int count, repeatFrom;  /* formats from repeatFrom on repeat to the field's end */
} CellFormat;

typedef struct
{
    unsigned char *data;
    long length;
} Record;

static int number(const unsigned char *p, int width)
{
    int v = 0;
    for (int i = 0; i < width; i++)
        v = v * 10 + (p[i] >= '0' && p[i] <= '9' ? p[i] - '0' : 0);
    return v;
}

static int readRecord(FILE *f, Record *r)
{
    unsigned char leader[24];
    if (fread(leader, 1, 24, f) != 24)
        return 0;
    r->length = number(leader, 5);
    if (r->length < 24 || !(r->data = malloc(r->length)))
        return 0;
    memcpy(r->data, leader, 24);
    return fread(r->data + 24, 1, r->length - 24, f) == (size_t)(r->length - 24);
}

/* The field with the tag; its bytes and length. */
static unsigned char *field(const Record *r, const char *tag, long *length)
{
    const unsigned char *l = r->data;
    int base = number(l + 12, 5), sizeLength = l[20] - '0', sizePosition = l[21] - '0', sizeTag = l[23] - '0';
    for (const unsigned char *e = l + 24; *e != FT && e + sizeTag + sizeLength + sizePosition <= r->data + base; e += sizeTag + sizeLength + sizePosition)
        if ((int)strlen(tag) == sizeTag && !memcmp(e, tag, sizeTag))
        {
            long position = number(e + sizeTag + sizeLength, sizePosition);
            *length = number(e + sizeTag, sizeLength);
            if (base + position + *length > r->length)
                return NULL;
            return r->data + base + position;
        }
    return NULL;
}

static const char *parseFormat(const char *s, CellFormat *c, int depth)
{
    while (*s && *s != ')')
    {
        int repeat = 0;
        if (*s == ',' || *s == ' ')
        {
            s++;
            continue;
        }
        while (*s >= '0' && *s <= '9')
            repeat = repeat * 10 + (*s++ - '0');
        if (!repeat)
            repeat = 1;
        if (*s == '(')
        {
            int from = c->count;
            s = parseFormat(s + 1, c, depth + 1);
            if (*s == ')')
                s++;
            while (*s == ' ')
                s++;
            if (depth == 1 && (*s == ')' || !*s))
                c->repeatFrom = from;
            continue;
        }
        Format format = { *s++, 0 };
        if (format.type == 'B' && s[0] == 'F' && s[1] == 'P')
        {
            format.type = 'F';
            format.width = (s[2] - '0') * 10 + (s[3] - '0');
            s += 4;
        }
        else if (*s == '(')
        {
            format.width = atoi(s + 1);
            while (*s && *s != ')')
                s++;
            if (*s)
                s++;
        }
        if (format.type == 'B')
            format.width /= 8;
        else if (format.type == 'F')
            format.width /= 8;
        for (int i = 0; i < repeat && c->count < MAX_FORMATS; i++)
            c->formats[c->count++] = format;
    }
    return s;
}

/* The CELL field's formats, from the data descriptive record. */
static int cellFormat(const Record *ddr, CellFormat *c)
{
    long length;
    unsigned char *f = field(ddr, "CELL", &length);
    const char *open;
    char text[512];
    memset(c, 0, sizeof *c);
    c->repeatFrom = -1;
    if (!f || length >= (long)sizeof text)
        return 0;
    memcpy(text, f, length);
    text[length] = 0;
    if (!(open = strrchr(text, UT)) || !(open = strchr(open, '(')))
        return 0;
    parseFormat(open + 1, c, 1);
    return c->count >= 3;
}

static double value(const unsigned char **p, const unsigned char *end, Format f)
{
    const unsigned char *s = *p;
    double v = 0;
    if (f.type == 'B' || f.type == 'F')
    {
        uint64_t bits = 0;
        if (s + f.width > end)
        {
            *p = end;
            return 0;
        }
        for (int i = 0; i < f.width; i++)
            bits = bits << 8 | s[i];
        *p = s + f.width;
        if (f.type == 'F' && f.width == 4) { uint32_t b = (uint32_t)bits; float x; memcpy(&x, &b, 4); return x; }
        if (f.type == 'F') { double x; memcpy(&x, &bits, 8); return x; }
        return f.width == 2 ? (int16_t)bits : (int32_t)bits;
    }
    {
        char text[64];
        int n = 0;
        while (s < end && *s != UT && *s != FT && (f.width == 0 || n < f.width) && n < 63)
            text[n++] = (char)*s++;
        text[n] = 0;
        if (f.width == 0 && s < end && *s == UT)
            s++;
        *p = s;
        v = atof(text);
    }
    return v;
}

/* Calls put(row, column, value) for each cell of the module; false when it cannot be read. */
typedef void (*Put)(void *context, int row, int column, double value);

static int readCells(const wchar *pathAndBase, Put put, void *context)
{
    char path[4096];
    size_t n = 0;
    FILE *f;
    Record ddr = { 0 }, r = { 0 };
    CellFormat c;
    for (; pathAndBase && *pathAndBase && n < sizeof path - 16; pathAndBase++)
        path[n++] = *pathAndBase < 0x80 ? (char)*pathAndBase : '?';
    strcpy(path + n, "CEL0.DDF");
    if (!(f = fopen(path, "rb")))
        return 0;
    if (!readRecord(f, &ddr) || !cellFormat(&ddr, &c))
    {
        free(ddr.data);
        fclose(f);
        return 0;
    }
    while (readRecord(f, &r))
    {
        long length;
        const unsigned char *p = field(&r, "CELL", &length), *end;
        if (p)
        {
            int row, column;
            end = p + length;
            if (length > 0 && end[-1] == FT)
                end--;
            row = (int)value(&p, end, c.formats[0]);
            column = (int)value(&p, end, c.formats[1]);
            for (int i = 2; p < end; i++)
            {
                if (i >= c.count)
                {
                    if (c.repeatFrom < 0)
                        break;
                    i = c.repeatFrom > 2 ? c.repeatFrom : 2;
                }
                put(context, row, column++, value(&p, end, c.formats[i]));
            }
        }
        free(r.data);
        r.data = NULL;
    }
    free(ddr.data);
    fclose(f);
    return 1;
}

/* The grid's first row and its number of columns, from a first pass. */
typedef struct { int first, columns, seen; } Shape;

static void measure(void *context, int row, int column, double v)
{
    Shape *s = context;
    (void)v;
    if (!s->seen || row < s->first)
        s->first = row;
    if (column > s->columns)
        s->columns = column;
    s->seen = 1;
}

typedef struct { Shape shape; int rowBeg, rowEnd, size; void *grid; double voids[2], noValue; } Fill;

#define FILL(T)                                                                                          \
    static void put_##T(void *context, int row, int column, double v)                                    \
    {                                                                                                    \
        Fill *f = context;                                                                               \
        if (row < f->rowBeg || row > f->rowEnd || column < 1)                                            \
            return;                                                                                      \
        if (v == f->voids[0] || v == f->voids[1])                                                        \
            v = f->noValue;                                                                              \
        ((T *)f->grid)[(size_t)(row - f->rowBeg) * f->shape.columns + (column - 1)] = (T)v;              \
    }                                                                                                    \
    static void read_##T(const wchar *path, T *voids, T *grid, T noValue, int rowBeg, int rowEnd, int all) \
    {                                                                                                    \
        Fill f = { { 0, 0, 0 }, rowBeg, rowEnd, 0, grid, { voids[0], voids[1] }, noValue };              \
        if (!readCells(path, measure, &f.shape) || !f.shape.seen)                                        \
            return;                                                                                      \
        if (all)                                                                                         \
        {                                                                                                \
            f.rowBeg = f.shape.first;                                                                    \
            f.rowEnd = 0x7fffffff;                                                                       \
        }                                                                                                \
        readCells(path, put_##T, &f);                                                                    \
    }

FILL(float)
FILL(double)
FILL(uint8_t)
FILL(int)
FILL(short)

void ReadFloatDataFromSDTSNative(const wchar *p, float *v, float *g, float n) { read_float(p, v, g, n, 0, 0, 1); }
void ReadDoubleDataFromSDTSNative(const wchar *p, double *v, double *g, double n) { read_double(p, v, g, n, 0, 0, 1); }
void ReadByteDataFromSDTSNative(const wchar *p, uint8_t *v, uint8_t *g, uint8_t n) { read_uint8_t(p, v, g, n, 0, 0, 1); }
void ReadIntDataFromSDTSNative(const wchar *p, int *v, int *g, int n) { read_int(p, v, g, n, 0, 0, 1); }
void ReadShortIntDataFromSDTSNative(const wchar *p, short *v, short *g, short n) { read_short(p, v, g, n, 0, 0, 1); }
void ReadRowFromSDTSNative_float(const wchar *p, float *v, float *g, float n, int b, int e) { read_float(p, v, g, n, b, e, 0); }
void ReadRowFromSDTSNative_double(const wchar *p, double *v, double *g, double n, int b, int e) { read_double(p, v, g, n, b, e, 0); }
void ReadRowFromSDTSNative_byte(const wchar *p, uint8_t *v, uint8_t *g, uint8_t n, int b, int e) { read_uint8_t(p, v, g, n, b, e, 0); }
void ReadRowFromSDTSNative_int(const wchar *p, int *v, int *g, int n, int b, int e) { read_int(p, v, g, n, b, e, 0); }
void ReadRowFromSDTSNative_short_int(const wchar *p, short *v, short *g, short n, int b, int e) { read_short(p, v, g, n, b, e, 0); }
