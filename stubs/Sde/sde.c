/* Stand-in for the layer side of the lost storage engine (PriveRo.Syvotro.Core.Sde.dll), built by gcc into
   libPriveRo.Syvotro.Core.Sde.so: the layer calls of the seven importer/exporter assemblies of 072, which read and write
   their file formats themselves. Layers are those of the layer store (../LayerStore/layerstore.c): grids of float
   cells and point layers (x, y, z and one value a point). The target systems an importer hands over are not applied
   (no reprojection): the coordinates are kept as read. */
#include "../LayerStore/layerstore.c"

#define EXPORT __attribute__((visibility("default")))

EXPORT ls_layer *OpenLayerFile(const uint16_t *fileName) { return ls_open(fileName); }
EXPORT void CloseLayerFile(ls_layer *layer) { ls_free(layer); }
EXPORT int GetLayerFileClass(ls_layer *layer) { return ls_class(layer); }
EXPORT unsigned char SaveLayerFile(ls_layer *layer) { return (unsigned char)ls_save(layer); }

EXPORT ls_layer *CreateGridLayerFile(const uint16_t *fileName, int cols, int rows, double xll, double yll, double cell, float noData, void *coorSys, void *projection)
{
    return ls_new_grid(fileName, cols, rows, xll, yll, cell, noData);
}

EXPORT void GetGridLayerDescription(ls_layer *grid, int *cols, int *rows, double *xll, double *yll, double *cell, float *noData)
{
    int ok = grid && grid->kind == LS_GRID;
    *cols = ok ? grid->cols : 0;
    *rows = ok ? grid->rows : 0;
    *xll = ok ? grid->xll : 0;
    *yll = ok ? grid->yll : 0;
    *cell = ok ? grid->cell : 0;
    *noData = ok ? grid->nodata : 0;
}

EXPORT unsigned char ReadGridLayerBlock(ls_layer *grid, int x, int y, int width, int height, float *buffer, int stride)
{
    return (unsigned char)ls_grid_block(grid, x, y, width, height, buffer, stride, 0);
}

EXPORT unsigned char WriteGridLayerBlock(ls_layer *grid, int x, int y, int width, int height, float *buffer, int stride)
{
    return (unsigned char)ls_grid_block(grid, x, y, width, height, buffer, stride, 1);
}

EXPORT ls_layer *CreatePointLayerFile(const uint16_t *fileName, void *coorSys, void *projection) { return ls_new(LS_POINTS, fileName); }

EXPORT unsigned char AddPointToLayerFile(ls_layer *layer, double x, double y, double z, double a) { return (unsigned char)ls_add_point(layer, x, y, z, a); }

EXPORT uint64_t GetPointLayerCount(ls_layer *layer) { return layer && layer->kind == LS_POINTS ? layer->count : 0; }

/* count points from start on, as x, y, z, value; the number read */
EXPORT uint64_t ReadPointLayerPoints(ls_layer *layer, uint64_t start, uint64_t count, double *points)
{
    uint64_t n = 0;
    for (; layer && layer->kind == LS_POINTS && n < count && start + n < layer->count; n++)
        memcpy(points + 4 * n, &layer->points[start + n], 4 * sizeof(double));
    return n;
}
