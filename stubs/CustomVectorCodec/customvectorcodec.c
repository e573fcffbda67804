/* Stand-in for the lost native half of 104 (CustomVectorCodec.dll): the host's current indexer plug-in and the reader
   of the "CustomData" files it opens. The plug-in is one plain object; a CustomData file is text of this stand-in's
   own: an optional line "epsg N", then one point a line, "x y z [intensity [classification [gpsTime [red green blue]]]]"
   (lines starting with '#' are skipped). The file's extent, Z range and point count are read from its points. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar;

typedef struct { int opened; } IndexerPlugin;

typedef struct
{
    FILE *file;
    int epsg;
} Reader;

static IndexerPlugin currentPlugin;

IndexerPlugin *getCurrentPlugin(void) { return &currentPlugin; }

Reader *OpenCodecFileReader(IndexerPlugin *plugin, const wchar *path)
{
    char name[4096];
    size_t n = 0;
    Reader *reader;
    FILE *file;
    for (; path && *path && n + 4 < sizeof name; path++)
    {
        unsigned c = *path;
        if (c < 0x80)
            name[n++] = (char)c;
        else if (c < 0x800)
        {
            name[n++] = (char)(0xC0 | (c >> 6));
            name[n++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            name[n++] = (char)(0xE0 | (c >> 12));
            name[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            name[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    name[n] = 0;
    if (!plugin || !(file = fopen(name, "r")) || !(reader = calloc(1, sizeof(Reader))))
        return NULL;
    reader->file = file;
    reader->epsg = -1;
    plugin->opened++;
    return reader;
}

void CloseCodecFileReader(Reader *reader)
{
    if (!reader)
        return;
    fclose(reader->file);
    currentPlugin.opened--;
    free(reader);
}

void RewindCodecFileReader(Reader *reader) { rewind(reader->file); }

/* The next point of the file; false past the last one or at a line that is no point. */
int ReadCodecFilePoint(Reader *reader, double *location, float *intensity, uint8_t *classification, double *gpsTime, uint8_t *color)
{
    char line[1024];
    while (fgets(line, sizeof line, reader->file))
    {
        double v[9] = { 0 };
        int count;
        if (line[0] == '#' || strspn(line, " \t\r\n") == strlen(line))
            continue;
        if (sscanf(line, " epsg %d", &reader->epsg) == 1)
            continue;
        count = sscanf(line, "%lf %lf %lf %lf %lf %lf %lf %lf %lf", &v[0], &v[1], &v[2], &v[3], &v[4], &v[5], &v[6], &v[7], &v[8]);
        if (count < 3)
            return 0;
        location[0] = v[0];
        location[1] = v[1];
        location[2] = v[2];
        *intensity = (float)v[3];
        *classification = (uint8_t)v[4];
        *gpsTime = v[5];
        color[0] = (uint8_t)v[6];
        color[1] = (uint8_t)v[7];
        color[2] = (uint8_t)v[8];
        return 1;
    }
    return 0;
}

/* extent: left, bottom, right, top; false for a file without points. */
int GetCodecFileInfo(Reader *reader, double *extent, double *zMin, double *zMax, uint64_t *countPoints, int *epsg)
{
    double p[3], gpsTime;
    float intensity;
    uint8_t classification, color[3];
    uint64_t count = 0;
    long position = ftell(reader->file);
    rewind(reader->file);
    while (ReadCodecFilePoint(reader, p, &intensity, &classification, &gpsTime, color))
    {
        if (count == 0 || p[0] < extent[0]) extent[0] = p[0];
        if (count == 0 || p[1] < extent[1]) extent[1] = p[1];
        if (count == 0 || p[0] > extent[2]) extent[2] = p[0];
        if (count == 0 || p[1] > extent[3]) extent[3] = p[1];
        if (count == 0 || p[2] < *zMin) *zMin = p[2];
        if (count == 0 || p[2] > *zMax) *zMax = p[2];
        count++;
    }
    fseek(reader->file, position, SEEK_SET);
    *countPoints = count;
    *epsg = reader->epsg;
    return count > 0;
}
