/* Stand-in for the lost native half of 123 (opening the raster layer and writing the TIFF file), built by gcc into
   libPriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff.so, over the grids of the layer store
   (../LayerStore/layerstore.c). WriteTiff writes a baseline TIFF (little endian, one uncompressed strip) with the tags
   123 gives: 8-bit RGB (the cells' range as a grey ramp, or through the colour maps when they have entries; no data
   black), 32-bit floating point (the cells as they are) or 16-bit unsigned (the cells rounded into 0..65535, no data
   0). It writes no geographic keys. */
#include <math.h>
#include "../LayerStore/layerstore.c"

#define EXPORT __attribute__((visibility("default")))

EXPORT ls_layer *OpenLayer(const uint16_t *fileName) { return ls_open(fileName); }
EXPORT void CloseLayer(ls_layer *layer) { ls_free(layer); }

EXPORT void GetGridSize(ls_layer *layer, int *width, int *height)
{
    int grid = layer && layer->kind == LS_GRID;
    *width = grid ? layer->cols : 0;
    *height = grid ? layer->rows : 0;
}

static void put16(FILE *f, uint16_t v) { fwrite(&v, 2, 1, f); }
static void put32(FILE *f, uint32_t v) { fwrite(&v, 4, 1, f); }
static void entry(FILE *f, uint16_t tag, uint16_t type, uint32_t count, uint32_t value)
{
    put16(f, tag); put16(f, type); put32(f, count);
    if (type == 3 && count == 1) { put16(f, (uint16_t)value); put16(f, 0); } else put32(f, value);
}

EXPORT unsigned char WriteTiff(ls_layer *layer, const uint16_t *fileName, uint16_t width, uint16_t length, uint16_t samplesPerPixel,
    uint16_t bitsPerSample, uint16_t photometric, uint16_t sampleFormat, uint16_t *red, uint16_t *green, uint16_t *blue, int sizeColors,
    double *progress, unsigned char *terminate)
{
    char name[4096];
    uint32_t bytes = (uint32_t)width * length * samplesPerPixel * (bitsPerSample / 8), data = 8, bits = data + bytes + (bytes & 1);
    uint32_t ifd = bits + (samplesPerPixel > 2 ? 2 * samplesPerPixel : 0);
    float lo = 0, hi = 0;
    int r, c, s, first = 1;
    size_t i;
    FILE *f;
    if (!layer || layer->kind != LS_GRID || width != layer->cols || length != layer->rows) return 0;
    for (i = 0; i < (size_t)layer->cols * layer->rows; i++) {
        float v = layer->values[i];
        if (v == layer->nodata) continue;
        if (first || v < lo) lo = v;
        if (first || v > hi) hi = v;
        first = 0;
    }
    ls_utf8(fileName, name, sizeof(name));
    if (!(f = fopen(name, "wb"))) return 0;
    fwrite("II*\0", 1, 4, f);
    put32(f, ifd);
    for (r = 0; r < length; r++) {
        if (terminate && *terminate) { fclose(f); return 0; }
        for (c = 0; c < width; c++) {
            float v = layer->values[(size_t)r * layer->cols + c];
            int none = v == layer->nodata;
            if (bitsPerSample == 32) fwrite(&v, 4, 1, f);
            else if (bitsPerSample == 16) put16(f, none ? 0 : (uint16_t)fmin(65535, fmax(0, lround(v))));
            else {
                int index = none ? 0 : hi > lo ? (int)lround(255.0 * (v - lo) / (hi - lo)) : 255;
                uint16_t *maps[3] = { red, green, blue };
                for (s = 0; s < samplesPerPixel; s++)
                    fputc(none ? 0 : sizeColors > 0 ? maps[s % 3][index] >> 8 : index, f);
            }
        }
        if (progress) *progress = 100.0 * (r + 1) / length;
    }
    if (bytes & 1) fputc(0, f);
    for (s = 0; samplesPerPixel > 2 && s < samplesPerPixel; s++) put16(f, bitsPerSample);
    put16(f, sampleFormat ? 11 : 10);
    entry(f, 256, 3, 1, width);
    entry(f, 257, 3, 1, length);
    entry(f, 258, 3, samplesPerPixel, samplesPerPixel > 2 ? bits : bitsPerSample);
    entry(f, 259, 3, 1, 1);
    entry(f, 262, 3, 1, photometric);
    entry(f, 273, 4, 1, data);
    entry(f, 277, 3, 1, samplesPerPixel);
    entry(f, 278, 3, 1, length);
    entry(f, 279, 4, 1, bytes);
    entry(f, 284, 3, 1, 1);
    if (sampleFormat) entry(f, 339, 3, 1, sampleFormat);
    put32(f, 0);
    return (unsigned char)(fclose(f) == 0);
}
