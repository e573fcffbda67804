/* Stand-in for the lost native half of 075 (the merge-layers engine), built by gcc into libSYVOTRO.Solvers.so. Layers
   are those of the layer store (../LayerStore/layerstore.c): a layer file holds one map; a point layer's map has no
   attribute fields of its own (its points carry x, y, z and one value). CopyObjects appends the points of a source
   map to the merged layer, which Close writes. No pyramid is built and the coordinates are kept as read. A handle
   handed out is the shared layer handle (ls_layer *) that the other GIS stand-ins read: the layer leads the record. */
#include "../LayerStore/layerstore.c"

#define EXPORT __attribute__((visibility("default")))

typedef struct merged { ls_layer layer; int maps, created; } merged;

/* an opened layer, or one made by Create (written on Close) */
static merged *wrap(ls_layer *layer, int created)
{
    merged *m;
    if (!layer || !(m = malloc(sizeof(merged)))) { ls_free(layer); return NULL; }
    m->layer = *layer;
    free(layer);
    m->maps = created ? 0 : 1;
    m->created = created;
    return m;
}

EXPORT merged *Open(const uint16_t *fileName) { return wrap(ls_open(fileName), 0); }
EXPORT merged *Create(const uint16_t *fileName, void *coorSys, void *projection) { return wrap(ls_new(LS_POINTS, fileName), 1); }
EXPORT int GetMapCount(merged *m) { return m ? m->maps : 0; }

/* an attribute list (ACFieldDescriptionList) and an index vector (IntVector) share New and Delete: one shape serves
   both, a list counting its fields, a vector holding its indices */
typedef struct fields { int count, capacity; int *items; } fields;
static fields no_fields;

EXPORT int AddMap(merged *m, fields *f, fields *arcs, fields *nodes, fields *polygones) { return m ? m->maps++ : -1; }
EXPORT fields *GetFields(merged *m, int map, int objectType) { return &no_fields; }

EXPORT unsigned char CopyObjects(merged *m, int map, merged *source, int sourceMap, void *f, void *arcs, void *nodes, void *polygones, double *progress, unsigned char *terminate)
{
    uint64_t i;
    if (!m || !source || map >= m->maps || sourceMap >= source->maps || source->layer.kind != LS_POINTS) return 0;
    for (i = 0; i < source->layer.count; i++) {
        const ls_point *p = &source->layer.points[i];
        if (terminate && *terminate) return 0;
        if (!ls_add_point(&m->layer, p->x, p->y, p->z, p->a)) return 0;
        if (progress) *progress = 100.0 * (i + 1) / source->layer.count;
    }
    return 1;
}

EXPORT void Close(merged *m)
{
    if (!m) return;
    if (m->created && m->maps > 0) ls_save(&m->layer);
    ls_free(&m->layer); /* the layer's points, and the record it leads */
}

EXPORT fields *New(void) { return calloc(1, sizeof(fields)); }
EXPORT int Count(fields *f) { return f ? f->count : 0; }
EXPORT int Add(fields *f, fields *source, int index) { return f->count++; }
EXPORT void Delete(fields *f) { if (f) free(f->items); free(f); }

EXPORT void PushBack(fields *v, int value)
{
    if (v->count == v->capacity) {
        int *items = realloc(v->items, (v->capacity = v->capacity ? v->capacity * 2 : 8) * sizeof(int));
        if (!items) return;
        v->items = items;
    }
    v->items[v->count++] = value;
}
