/* Stand-in for the lost native half of 091 (the LAS importer's block buffers and its LAS reader and layer writer),
   built by gcc into libPriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint.so. ImportLasPoints reads the LAS
   file for real (public header of versions 1.0 to 1.4, point records: X, Y, Z by the header's scales and offsets,
   intensity) and writes a point layer of the layer store (../LayerStore/layerstore.c) with one point per record. It
   keeps the coordinates as read (no reprojection), fills no blocks, histograms or caches, and holds no coordinate
   systems of its own, so GetLasProjection finds none. */
#include "../LayerStore/layerstore.c"

#define EXPORT __attribute__((visibility("default")))

/* a block: count pointer slots, all empty (the plain store keeps the points in the layer) */
typedef struct block { uint32_t count; void *items[]; } block;

static block *new_block(int count)
{
    block *b = calloc(1, sizeof(block) + (count > 0 ? count : 0) * sizeof(void *));
    if (b) b->count = count > 0 ? (uint32_t)count : 0;
    return b;
}

EXPORT block *NewLasCoorParamsBlock(int count) { return new_block(count); }
EXPORT block *NewMpStringBlock(int count) { return new_block(count); }
EXPORT block *NewAttrMinMaxBlock(int count) { return new_block(count); }
EXPORT uint32_t LasCoorParamsCount(block *b) { return b ? b->count : 0; }
EXPORT void **LasCoorParamsAt(block *b, uint32_t index) { return &b->items[index]; }
EXPORT void **MpStringAt(block *b, uint32_t index) { return &b->items[index]; }
EXPORT void **AttrMinMaxAt(block *b, uint32_t index) { return &b->items[index]; }
EXPORT void Delete(void *p) { free(p); }
EXPORT void Free(void *p) { free(p); }
static void clear(block *b) { if (b) memset(b->items, 0, b->count * sizeof(void *)); }
EXPORT void ClearLasCoorParams(block *b) { clear(b); }
EXPORT void ClearMpStrings(block *b) { clear(b); }
EXPORT void ClearAttrMinMax(block *b) { clear(b); }
EXPORT void DestroyLasCoorParamsBlock(block *b, uint32_t flags) { if (flags & 1) free(b); }
EXPORT void DestroyMpStringBlock(block *b, uint32_t flags) { if (flags & 1) free(b); }
EXPORT void DestroyHistogram(void *p, uint32_t flags) { if (flags & 1) free(p); }
EXPORT void DestroyCacheBlock(void *p, uint32_t flags) { if (flags & 1) free(p); }
EXPORT void DestroyTimeBlock(void *p, uint32_t flags) { if (flags & 1) free(p); }

/* the task text: a UTF-16 buffer */
typedef struct task { uint16_t text[128]; } task;

static void set_task(task *t, const char *text)
{
    size_t i = 0;
    if (!t) return;
    for (; text[i] && i + 1 < 128; i++) t->text[i] = (uint16_t)text[i];
    t->text[i] = 0;
}

EXPORT task *NewTaskDescription(void) { return calloc(1, sizeof(task)); }
EXPORT void DestroyTaskDescription(task *t, uint32_t flags) { if (flags & 1) free(t); }
EXPORT uint16_t *GetString(task *t) { return t ? t->text : NULL; }

/* the storage layout: kept, as the plain store writes every point as doubles */
typedef struct parameters { int coordinateType, count, packer; int types[32]; double precisions[32]; } parameters;

EXPORT parameters *NewConversionParameters(int coordinateType, double xPrecision, double yPrecision, int *types, double *precisions, int count, int packer)
{
    parameters *p = calloc(1, sizeof(parameters));
    (void)xPrecision; (void)yPrecision;
    if (!p) return NULL;
    p->coordinateType = coordinateType;
    p->packer = packer;
    p->count = count < 32 ? count : 32;
    memcpy(p->types, types, p->count * sizeof(int));
    memcpy(p->precisions, precisions, p->count * sizeof(double));
    return p;
}

EXPORT void DestroyConversionParameters(parameters *p, uint32_t flags) { if (flags & 1) free(p); }

static uint32_t u32(const unsigned char *b) { uint32_t v; memcpy(&v, b, 4); return v; }
static uint16_t u16(const unsigned char *b) { uint16_t v; memcpy(&v, b, 2); return v; }
static double f64(const unsigned char *b) { double v; memcpy(&v, b, 8); return v; }

EXPORT unsigned char ImportLasPoints(const uint16_t *sourceFileName, const uint16_t *destFileName, void *coorSys, void *projection,
    parameters *conversion, int nCols, int nRows, double startCol, double startRow, double cellCol, double cellRow,
    unsigned char pyramide, unsigned char indexing, unsigned char indexingZ, unsigned char indexingZIntensity, unsigned char indexingClass,
    block *lcp, block *str, block *attrMinMax, void **cache, void **time, void **histogramZ, void **histogramIntensity,
    double *progress, unsigned char *terminate, task *taskDescription)
{
    unsigned char header[375], *record;
    char name[4096];
    uint32_t offset;
    uint64_t count, i;
    uint16_t length;
    size_t got;
    double scale[3], shift[3];
    ls_layer *layer;
    FILE *f;
    int ok = 1;
    ls_utf8(sourceFileName, name, sizeof(name));
    set_task(taskDescription, "Importing LAS points");
    if (!(f = fopen(name, "rb"))) return 0;
    if ((got = fread(header, 1, sizeof(header), f)) < 227 || memcmp(header, "LASF", 4) != 0) { fclose(f); return 0; }
    offset = u32(header + 96);
    length = u16(header + 105);
    count = u32(header + 107);
    /* version 1.4 keeps a 64-bit count (the legacy one is 0 for the newer point formats) */
    if (header[25] >= 4 && u16(header + 94) >= 255 && got >= 255 && count == 0) memcpy(&count, header + 247, 8);
    for (i = 0; i < 3; i++) { scale[i] = f64(header + 131 + 8 * i); shift[i] = f64(header + 155 + 8 * i); }
    if (length < 14 || !(record = malloc(length)) || !(layer = ls_new(LS_POINTS, destFileName))) { fclose(f); return 0; }
    fseek(f, offset, SEEK_SET);
    for (i = 0; i < count && ok; i++) {
        if (terminate && *terminate) break;
        ok = fread(record, 1, length, f) == length
            && ls_add_point(layer, (int32_t)u32(record) * scale[0] + shift[0], (int32_t)u32(record + 4) * scale[1] + shift[1],
                            (int32_t)u32(record + 8) * scale[2] + shift[2], u16(record + 12));
        if (progress) *progress = 100.0 * (i + 1) / count;
    }
    fclose(f);
    free(record);
    ok = ok && !(terminate && *terminate) && ls_save(layer);
    ls_free(layer);
    return (unsigned char)ok;
}

EXPORT unsigned char GetLasProjection(const uint16_t *fileName, void **coorSys, void **projection)
{
    (void)fileName;
    *coorSys = NULL;
    *projection = NULL;
    return 0;
}
