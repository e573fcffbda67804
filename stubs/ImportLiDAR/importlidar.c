/* Stand-in for the lost native half of 136 (the ASCII point importer's layer and point blocks), built by gcc into
   libPriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.so: CreatePointLayer makes a point layer of the layer store
   (../LayerStore/layerstore.c), AddPointToBlock(L) add each point the importer read to it, SaveAndCloseLayer writes
   it; GetCString gives the (empty) task text. The block stores hold nothing (the plain store keeps the points in the
   layer); no pyramid is built and the coordinates are kept as read (no reprojection). */
#include "../LayerStore/layerstore.c"

#define EXPORT __attribute__((visibility("default")))

typedef struct store { int blocks; } store;

EXPORT ls_layer *CreatePointLayer(const uint16_t *fileName, void *coorSys, void *projection, int nCols, int nRows, unsigned char asLASPoint, unsigned char asPointZAttr)
{
    return ls_new(LS_POINTS, fileName);
}

static store *new_store(int blocks)
{
    store *s = malloc(sizeof(store));
    if (s) s->blocks = blocks;
    return s;
}

EXPORT store *NewBlockStore(int blocks) { return new_store(blocks); }
EXPORT store *NewBlockStoreL(int blocks) { return new_store(blocks); }

static unsigned char add(store *s, int block, double x, double y, float z, float a, ls_layer *layer)
{
    return (unsigned char)(s && block >= 0 && block < s->blocks && ls_add_point(layer, x, y, z, a));
}

EXPORT unsigned char AddPointToBlock(store *s, int block, double x, double y, float z, float a, ls_layer *layer, int groupSize) { return add(s, block, x, y, z, a, layer); }
EXPORT unsigned char AddPointToBlockL(store *s, int block, double x, double y, float z, float a, ls_layer *layer, int groupSize) { return add(s, block, x, y, z, a, layer); }

EXPORT unsigned char SaveAndCloseLayer(ls_layer *layer, store *points, store *pointsL, unsigned char pyramide, double *progress, unsigned char *terminate)
{
    int ok = !(terminate && *terminate) && ls_save(layer);
    ls_free(layer);
    if (progress) *progress = 100.0;
    return (unsigned char)ok;
}

/* the teardown of the two block stores (nothing inside) and the C++ delete that frees them */
EXPORT void cpu(store *s) { }
EXPORT void cqg(store *s) { }
EXPORT void delete(void *p) { free(p); }

/* the task text: the importer keeps none (empty) */
EXPORT const uint16_t *GetCString(const uint16_t *text)
{
    static const uint16_t empty[1];
    return text ? text : empty;
}
