/* Stand-in for the DWG library DwgLibrary.dll under Mono: the host start and stop that DwgDatabase's
   type initializer calls, and GetIsDgnFile, which the file type checks call for names without a .dgn
   extension. Opening drawings is not here. The path comes as UTF-16 (CharSet.Unicode). */
#include <stdio.h>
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
