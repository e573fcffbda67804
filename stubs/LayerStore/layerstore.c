/* Stand-in layer store shared by the native stand-ins of the GIS parts (each includes this file): the point and
   grid layers that the lost storage engine kept, in plain file formats of the stand-ins' own, so that what one job
   writes the next reads back. A layer handle (ls_layer *) one of these stand-ins hands out may be passed to another's
   functions, so every stand-in builds this same layout. Nothing here is exported.
   - A point layer is the text file of the bridge's stand-in (stubs/SdeBridge): "SYVOTRO-STANDIN-LAYER 1", then
     "class 65536", "geometry ...", "levels ..." (and the bridge's "geo"/"prj" lines, skipped here), "points N" and
     N lines "x y z"; after them this store adds "values N" and N lines of each point's value (its intensity or
     attribute), which a reader that stops after the points leaves alone.
   - A grid is binary (little endian): "SLYR", int32 2, int32 cols, rows; double xll, yll (lower-left corner), cell
     size; float no-data value; then rows * cols floats, top row first. It is written through: each block written
     reaches the file at once. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define LS_POINTS 1
#define LS_GRID 2
#define LS_GRID_HEADER (4 + 4 + 8 + 3 * 8 + 4)

/* the engine's layer kinds (SpatialDataEnum): a point layer is a feature layer, a grid an attribute raster */
#define LS_CLASS_FEATURE 65536
#define LS_CLASS_RASTER_ATTRIBUTE 262656
/* the bridge's geometry kind of a point layer (attributed points) */
#define LS_POINTZATTR 73728

typedef struct ls_point { double x, y, z, a; } ls_point;

typedef struct ls_layer {
    int kind;
    char path[4096];
    uint64_t count, capacity;
    ls_point *points;
    int cols, rows;
    double xll, yll, cell;
    float nodata;
    float *values;
} ls_layer;

/* a UTF-16 path (CharSet.Unicode, or a char* from fixed) as UTF-8, backslashes as slashes */
static void ls_utf8(const uint16_t *src, char *dst, size_t size)
{
    size_t n = 0;
    for (; src && *src && n + 4 < size; src++) {
        unsigned c = *src == '\\' ? '/' : *src;
        if (c < 0x80) dst[n++] = (char)c;
        else if (c < 0x800) { dst[n++] = (char)(0xC0 | c >> 6); dst[n++] = (char)(0x80 | (c & 0x3F)); }
        else { dst[n++] = (char)(0xE0 | c >> 12); dst[n++] = (char)(0x80 | (c >> 6 & 0x3F)); dst[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    dst[n] = '\0';
}

static ls_layer *ls_new(int kind, const uint16_t *path)
{
    ls_layer *layer = calloc(1, sizeof(ls_layer));
    if (layer) {
        layer->kind = kind;
        ls_utf8(path, layer->path, sizeof(layer->path));
    }
    return layer;
}

static void ls_free(ls_layer *layer)
{
    if (!layer) return;
    free(layer->points);
    free(layer->values);
    free(layer);
}

static int ls_add_point(ls_layer *layer, double x, double y, double z, double a)
{
    if (!layer || layer->kind != LS_POINTS) return 0;
    if (layer->count == layer->capacity) {
        uint64_t capacity = layer->capacity ? layer->capacity * 2 : 1024;
        ls_point *points = realloc(layer->points, capacity * sizeof(ls_point));
        if (!points) return 0;
        layer->points = points;
        layer->capacity = capacity;
    }
    layer->points[layer->count++] = (ls_point){ x, y, z, a };
    return 1;
}

/* writes the whole layer to its file */
static int ls_save(ls_layer *layer)
{
    FILE *f;
    int ok;
    uint64_t i;
    if (!layer || !(f = fopen(layer->path, "wb"))) return 0;
    if (layer->kind == LS_POINTS) {
        ok = fprintf(f, "SYVOTRO-STANDIN-LAYER 1\nclass %d\ngeometry %d\nlevels 1\npoints %llu\n", LS_CLASS_FEATURE, LS_POINTZATTR,
            (unsigned long long)layer->count) > 0;
        for (i = 0; i < layer->count; i++)
            fprintf(f, "%.17g %.17g %.17g\n", layer->points[i].x, layer->points[i].y, layer->points[i].z);
        fprintf(f, "values %llu\n", (unsigned long long)layer->count);
        for (i = 0; i < layer->count; i++)
            fprintf(f, "%.17g\n", layer->points[i].a);
    } else {
        size_t cells = (size_t)layer->cols * layer->rows;
        ok = fwrite("SLYR", 1, 4, f) == 4 && fwrite(&layer->kind, 4, 1, f) == 1
            && fwrite(&layer->cols, 4, 1, f) == 1 && fwrite(&layer->rows, 4, 1, f) == 1 && fwrite(&layer->xll, 8, 1, f) == 1
            && fwrite(&layer->yll, 8, 1, f) == 1 && fwrite(&layer->cell, 8, 1, f) == 1 && fwrite(&layer->nodata, 4, 1, f) == 1
            && fwrite(layer->values, 4, cells, f) == cells;
    }
    return fclose(f) == 0 && ok;
}

/* gives a new grid layer (ls_new) its size and no-data cells, and writes it to its file */
static int ls_set_grid(ls_layer *layer, int cols, int rows, double xll, double yll, double cell, float nodata)
{
    size_t i, cells = (size_t)cols * rows;
    if (cols <= 0 || rows <= 0 || !layer || layer->kind != LS_GRID || layer->values) return 0;
    layer->cols = cols; layer->rows = rows;
    layer->xll = xll; layer->yll = yll; layer->cell = cell; layer->nodata = nodata;
    if (!(layer->values = malloc(cells * sizeof(float)))) return 0;
    for (i = 0; i < cells; i++) layer->values[i] = nodata;
    return ls_save(layer);
}

/* a new grid of no-data cells, written to its file */
static ls_layer *ls_new_grid(const uint16_t *path, int cols, int rows, double xll, double yll, double cell, float nodata)
{
    ls_layer *layer = ls_new(LS_GRID, path);
    if (!ls_set_grid(layer, cols, rows, xll, yll, cell, nodata)) { ls_free(layer); return NULL; }
    return layer;
}

/* the points of a text point layer, after its first line */
static int ls_read_points(ls_layer *layer, FILE *f)
{
    char line[4096];
    unsigned long long n = 0, i;
    int kind = 0;
    while (fgets(line, sizeof(line), f) && sscanf(line, "points %llu", &n) != 1)
        if (sscanf(line, "class %d", &kind) == 1 && kind != LS_CLASS_FEATURE) return 0;
    if (!(layer->points = calloc(n ? n : 1, sizeof(ls_point)))) return 0;
    for (i = 0; i < n; i++)
        if (!fgets(line, sizeof(line), f) || sscanf(line, "%lf %lf %lf", &layer->points[i].x, &layer->points[i].y, &layer->points[i].z) != 3)
            return 0;
    layer->count = layer->capacity = n;
    if (fgets(line, sizeof(line), f) && sscanf(line, "values %llu", &n) == 1 && n == layer->count)
        for (i = 0; i < n && fgets(line, sizeof(line), f); i++)
            sscanf(line, "%lf", &layer->points[i].a);
    return 1;
}

/* the layer in a file; NULL when the file is not one of this store's layers */
static ls_layer *ls_open(const uint16_t *path)
{
    char magic[64];
    int kind;
    ls_layer *layer = NULL;
    FILE *f;
    char name[4096];
    ls_utf8(path, name, sizeof(name));
    if (!(f = fopen(name, "rb"))) return NULL;
    if (fread(magic, 1, 4, f) == 4 && memcmp(magic, "SLYR", 4) == 0) {
        if (fread(&kind, 4, 1, f) == 1 && kind == LS_GRID && (layer = ls_new(LS_GRID, path))) {
            int ok = fread(&layer->cols, 4, 1, f) == 1 && fread(&layer->rows, 4, 1, f) == 1 && fread(&layer->xll, 8, 1, f) == 1
                && fread(&layer->yll, 8, 1, f) == 1 && fread(&layer->cell, 8, 1, f) == 1 && fread(&layer->nodata, 4, 1, f) == 1
                && layer->cols > 0 && layer->rows > 0;
            ok = ok && (layer->values = malloc((size_t)layer->cols * layer->rows * sizeof(float)))
                && fread(layer->values, 4, (size_t)layer->cols * layer->rows, f) == (size_t)layer->cols * layer->rows;
            if (!ok) { ls_free(layer); layer = NULL; }
        }
    } else if (fseek(f, 0, SEEK_SET) == 0 && fgets(magic, sizeof(magic), f) && strncmp(magic, "SYVOTRO-STANDIN-LAYER ", 22) == 0
               && (layer = ls_new(LS_POINTS, path)) && !ls_read_points(layer, f)) {
        ls_free(layer);
        layer = NULL;
    }
    fclose(f);
    return layer;
}

/* the engine's kind of the layer (0 for none) */
static int ls_class(const ls_layer *layer)
{
    return !layer ? 0 : layer->kind == LS_POINTS ? LS_CLASS_FEATURE : LS_CLASS_RASTER_ATTRIBUTE;
}

/* x, y, z extent: min x, min y, min z, max x, max y, max z */
static void ls_extent(const ls_layer *layer, double box[6])
{
    uint64_t i;
    memset(box, 0, 6 * sizeof(double));
    if (!layer) return;
    if (layer->kind == LS_GRID) {
        box[0] = layer->xll; box[1] = layer->yll;
        box[3] = layer->xll + layer->cols * layer->cell; box[4] = layer->yll + layer->rows * layer->cell;
        return;
    }
    for (i = 0; i < layer->count; i++) {
        const ls_point *p = &layer->points[i];
        if (i == 0 || p->x < box[0]) box[0] = p->x;
        if (i == 0 || p->y < box[1]) box[1] = p->y;
        if (i == 0 || p->z < box[2]) box[2] = p->z;
        if (i == 0 || p->x > box[3]) box[3] = p->x;
        if (i == 0 || p->y > box[4]) box[4] = p->y;
        if (i == 0 || p->z > box[5]) box[5] = p->z;
    }
}

/* reads (write 0) or writes (write 1) the block at column x, row y (from the top), width by height cells, from or
   into buffer, whose rows are stride cells apart; the part outside the grid is left alone. A written block reaches
   the file at once. */
static int ls_grid_block(ls_layer *layer, int x, int y, int width, int height, float *buffer, int stride, int write)
{
    int row, x0, x1;
    FILE *f = NULL;
    if (!layer || layer->kind != LS_GRID || !buffer) return 0;
    x0 = x < 0 ? 0 : x;
    x1 = x + width > layer->cols ? layer->cols : x + width;
    if (write && !(f = fopen(layer->path, "r+b"))) return 0;
    for (row = y < 0 ? 0 : y; row < y + height && row < layer->rows && x0 < x1; row++) {
        float *cells = layer->values + (size_t)row * layer->cols + x0;
        float *block = buffer + (size_t)(row - y) * stride + (x0 - x);
        if (!write) { memcpy(block, cells, (x1 - x0) * sizeof(float)); continue; }
        memcpy(cells, block, (x1 - x0) * sizeof(float));
        fseek(f, LS_GRID_HEADER + ((long)row * layer->cols + x0) * 4, SEEK_SET);
        fwrite(cells, 4, x1 - x0, f);
    }
    return f ? fclose(f) == 0 : 1;
}
