/* Stand-in for the DWG library DwgLibrary.dll under Mono: the host start and stop that DwgDatabase's
   type initializer calls, GetIsDgnFile, which the file type checks call for names without a .dgn
   extension, and Open, IsSupportedFileVersion and Close, which the rename restriction check calls on a
   drawing. It reads only a drawing's version header: it keeps no xref table and edits no drawing.
   The path comes as UTF-16 (CharSet.Unicode). */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* nothing to start: this library holds no drawings */
void InitializeHost(void)
{
}

void UnInitializeHost(void)
{
}

/* UTF-16 to UTF-8, characters of the basic plane */
static void to_utf8(const unsigned short *src, char *dst, size_t size)
{
    size_t n = 0;
    for (; *src && n + 4 < size; src++) {
        unsigned c = *src == '\\' ? '/' : *src;
        if (c < 0x80) dst[n++] = (char)c;
        else if (c < 0x800) { dst[n++] = (char)(0xC0 | c >> 6); dst[n++] = (char)(0x80 | (c & 0x3F)); }
        else { dst[n++] = (char)(0xE0 | c >> 12); dst[n++] = (char)(0x80 | (c >> 6 & 0x3F)); dst[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    dst[n] = '\0';
}

/* a V7 design file starts with a type 9 element (08 09 FE 02, or C8 09 FE 02 for 3D);
   a V8 design file is an OLE compound file */
int GetIsDgnFile(const unsigned short *fullFilePath)
{
    static const unsigned char ole[8] = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
    unsigned char head[8];
    char path[4096];
    FILE *f;
    size_t n;

    to_utf8(fullFilePath, path, sizeof path);
    f = fopen(path, "rb");
    if (!f)
        return 0;
    n = fread(head, 1, sizeof head, f);
    fclose(f);
    if (n >= 4 && (head[0] == 0x08 || head[0] == 0xC8) && head[1] == 0x09 && head[2] == 0xFE && head[3] == 0x02)
        return 1;
    return n == 8 && memcmp(head, ole, 8) == 0;
}

/* an open drawing: the version its header names, 15 for "AC1015" */
typedef struct {
    int version;
} Drawing;

/* A drawing starts with its version, "AC10" and two digits. The file is only read, whatever the
   share mode; a file that can't be read gives its errno, one of another kind EINVAL, with no handle. */
Drawing *Open(const unsigned short *fullFileName, int openMode, int *errorStatus)
{
    char path[4096], head[6];
    Drawing *db;
    FILE *f;
    size_t n;

    to_utf8(fullFileName, path, sizeof path);
    f = fopen(path, "rb");
    if (!f) {
        *errorStatus = errno;
        return NULL;
    }
    n = fread(head, 1, sizeof head, f);
    fclose(f);
    if (n < sizeof head || memcmp(head, "AC10", 4) != 0 || head[4] < '0' || head[4] > '9' || head[5] < '0' || head[5] > '9') {
        *errorStatus = EINVAL;
        return NULL;
    }
    db = malloc(sizeof *db);
    db->version = (head[4] - '0') * 10 + head[5] - '0';
    *errorStatus = 0;
    return db;
}

/* the callers rename and fix references of drawings of the 2000 format (AC1015) or later only */
int IsSupportedFileVersion(Drawing *db)
{
    return db->version >= 15;
}

void Close(Drawing *db)
{
    free(db);
}
