/* Stand-in for the lost native half of 087 (the LiDAR grid generator), built by gcc into
   libPriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore.so, over the layers of the layer store
   (../LayerStore/layerstore.c). It opens the point layers, gives the settings that fit them (cell size: the mean point
   spacing, radius twice that) and grids them: each cell takes, from the points within the radius of its centre, the
   nearest one's value (mode 0), their mean (modes 1 and 3) or their inverse-square-distance mean (modes 2 and 4); a
   cell with none keeps no data. The elevation grid takes Z, the intensity grid the points' value. No reprojection
   (the systems are ignored) and no smoothing or bilinear style. */
#include <math.h>
#include "../LayerStore/layerstore.c"

#define EXPORT __attribute__((visibility("default")))
#define NO_DATA -9999.0f

typedef struct list { uint64_t size; ls_layer *items[]; } list;
typedef struct box { double minX, minY, maxX, maxY; } box;

static double progress;

EXPORT list *OpenLayers(const uint16_t **fileNames, int count)
{
    int i;
    list *l = calloc(1, sizeof(list) + (count > 0 ? count : 0) * sizeof(ls_layer *));
    if (!l) return NULL;
    l->size = count > 0 ? (uint64_t)count : 0;
    for (i = 0; i < count; i++) l->items[i] = ls_open(fileNames[i]);
    return l;
}

EXPORT void CloseLayers(list *l)
{
    uint64_t i;
    if (!l) return;
    for (i = 0; i < l->size; i++) ls_free(l->items[i]);
    free(l);
}

EXPORT uint64_t Size(list *l) { return l ? l->size : 0; }
EXPORT void *At(list *l, uint64_t index) { return &l->items[index]; }
EXPORT int GetDataSource(ls_layer *layer) { return layer != NULL; }
EXPORT int GetSupportedDataTypesCount(ls_layer *layer) { return layer != NULL; }
/* the data type codes the generator knows: a point (feature) layer, a grid layer */
EXPORT int GetSupportedDataTypesID(ls_layer *layer, int index) { return layer->kind == LS_POINTS ? 65569 : 65539; }

/* the extent of the lists' points; the point count in *count */
static box extent(list *l, uint64_t *count)
{
    box b = { 0, 0, 0, 0 };
    uint64_t i, n = 0;
    for (i = 0; l && i < l->size; i++) {
        double e[6];
        ls_layer *layer = l->items[i];
        if (!layer || layer->kind != LS_POINTS || layer->count == 0) continue;
        ls_extent(layer, e);
        if (n == 0 || e[0] < b.minX) b.minX = e[0];
        if (n == 0 || e[1] < b.minY) b.minY = e[1];
        if (n == 0 || e[3] > b.maxX) b.maxX = e[3];
        if (n == 0 || e[4] > b.maxY) b.maxY = e[4];
        n += layer->count;
    }
    *count = n;
    return b;
}

EXPORT void ParseLayers(list *l, void *coorSys, void *projection, float *radius, float *cellSize, unsigned char *intensity)
{
    uint64_t i, j, count;
    box b = extent(l, &count);
    double area = (b.maxX - b.minX) * (b.maxY - b.minY);
    double spacing = count > 0 && area > 0 ? sqrt(area / count) : 1.0;
    *cellSize = (float)spacing;
    *radius = (float)(2 * spacing);
    *intensity = 0;
    for (i = 0; l && i < l->size; i++)
        for (j = 0; l->items[i] && l->items[i]->kind == LS_POINTS && j < l->items[i]->count && !*intensity; j++)
            *intensity = l->items[i]->points[j].a != 0;
}

EXPORT box *GetLayersExtent(list *l, void *coorSys, void *projection)
{
    uint64_t count;
    box *b = malloc(sizeof(box));
    if (b) *b = extent(l, &count);
    return b;
}

EXPORT double GetWidth(box *b) { return b->maxX - b->minX; }
EXPORT double GetHeight(box *b) { return b->maxY - b->minY; }

/* a grid file: its header, then four bytes a cell */
EXPORT uint64_t ForecastGridSize(int layerType, uint32_t rows, uint32_t cols) { return LS_GRID_HEADER + (uint64_t)rows * cols * 4; }
EXPORT double GetGenerationProgress(void) { return progress; }

/* the grid cell (row-major, top row first) a point lies in, the nearest one for a point outside */
static size_t cell_of(const ls_layer *grid, const ls_point *p)
{
    int c = (int)floor((p->x - grid->xll) / grid->cell), r = grid->rows - 1 - (int)floor((p->y - grid->yll) / grid->cell);
    c = c < 0 ? 0 : c >= grid->cols ? grid->cols - 1 : c;
    r = r < 0 ? 0 : r >= grid->rows ? grid->rows - 1 : r;
    return (size_t)r * grid->cols + c;
}

/* fills grid from the points within the radius of each cell's centre (value: z, or a when intensity); the points
   are first sorted by their cell, so each cell looks only at the cells within the radius */
static void fill(ls_layer *grid, list *l, double radius, int mode, int intensity)
{
    size_t cells = (size_t)grid->cols * grid->rows, n = 0, *start, *next;
    const ls_point **order;
    int r, c, reach = (int)ceil(radius / grid->cell);
    uint64_t i, j;
    for (i = 0; i < l->size; i++)
        if (l->items[i] && l->items[i]->kind == LS_POINTS) n += l->items[i]->count;
    start = calloc(cells + 1, sizeof(size_t));
    next = calloc(cells, sizeof(size_t));
    order = malloc((n ? n : 1) * sizeof(*order));
    if (!start || !next || !order) { free(start); free(next); free(order); return; }
    for (i = 0; i < l->size; i++)
        for (j = 0; l->items[i] && l->items[i]->kind == LS_POINTS && j < l->items[i]->count; j++)
            start[cell_of(grid, &l->items[i]->points[j]) + 1]++;
    for (i = 0; i < cells; i++) { start[i + 1] += start[i]; next[i] = start[i]; }
    for (i = 0; i < l->size; i++)
        for (j = 0; l->items[i] && l->items[i]->kind == LS_POINTS && j < l->items[i]->count; j++)
            order[next[cell_of(grid, &l->items[i]->points[j])]++] = &l->items[i]->points[j];
    for (r = 0; r < grid->rows; r++) {
        for (c = 0; c < grid->cols; c++) {
            double cx = grid->xll + (c + 0.5) * grid->cell, cy = grid->yll + (grid->rows - r - 0.5) * grid->cell;
            double sum = 0, weights = 0, nearest = -1, value = 0;
            int rr, cc;
            for (rr = r - reach; rr <= r + reach; rr++) {
                for (cc = c - reach; cc <= c + reach; cc++) {
                    size_t cell = (size_t)rr * grid->cols + cc, k;
                    if (rr < 0 || rr >= grid->rows || cc < 0 || cc >= grid->cols) continue;
                    for (k = start[cell]; k < start[cell + 1]; k++) {
                        const ls_point *p = order[k];
                        double d2 = (p->x - cx) * (p->x - cx) + (p->y - cy) * (p->y - cy), v = intensity ? p->a : p->z;
                        if (d2 > radius * radius) continue;
                        if (nearest < 0 || d2 < nearest) { nearest = d2; value = v; }
                        if (mode == 2 || mode == 4) {
                            double w = d2 > 0 ? 1 / d2 : 1e300;
                            sum += w * v; weights += w;
                        } else { sum += v; weights += 1; }
                    }
                }
            }
            if (nearest >= 0)
                grid->values[(size_t)r * grid->cols + c] = (float)(mode == 0 ? value : sum / weights);
        }
        progress = 100.0 * (r + 1) / grid->rows;
    }
    free(start);
    free(next);
    free(order);
}

static ls_layer *generate(list *l, const uint16_t *fileName, double radius, double cellSize, int mode, int intensity)
{
    uint64_t count;
    box b = extent(l, &count);
    int cols = (int)ceil((b.maxX - b.minX) / cellSize), rows = (int)ceil((b.maxY - b.minY) / cellSize);
    ls_layer *grid = ls_new_grid(fileName, cols > 0 ? cols : 1, rows > 0 ? rows : 1, b.minX, b.minY, cellSize, NO_DATA);
    if (!grid) return NULL;
    fill(grid, l, radius > 0 ? radius : cellSize, mode, intensity);
    if (!ls_save(grid)) { ls_free(grid); return NULL; }
    return grid;
}

/* the elevation grid (open; the intensity grid, when a file is named, is written and closed) */
EXPORT ls_layer *GenerateGrids(list *l, const uint16_t *elevationFileName, const uint16_t *intensityFileName, float radius, float cellSize,
    int interpolationMode, int styleMode, int intensityMode, float minIntensity, float maxIntensity, void *coorSys, void *projection)
{
    ls_layer *elevation;
    progress = 0;
    if (!l || cellSize <= 0 || !(elevation = generate(l, elevationFileName, radius, cellSize, interpolationMode, 0))) return NULL;
    if (intensityFileName && *intensityFileName) {
        ls_layer *intensity = generate(l, intensityFileName, radius, cellSize, interpolationMode, 1);
        if (!intensity) { ls_free(elevation); return NULL; }
        ls_free(intensity);
    }
    return elevation;
}
