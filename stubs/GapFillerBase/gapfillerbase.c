/* Stand-in for the lost native half of 071 (the grid layers the gap filler reads and writes), built by gcc into
   libPriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase.so, over the grids of the layer store
   (../LayerStore/layerstore.c): float cells, tiles of 256 by 256; a written block reaches the grid's file at once.
   The filling itself is 071's own managed code. */
#include "../LayerStore/layerstore.c"

#define EXPORT __attribute__((visibility("default")))
#define TILE 256

EXPORT void GetGridDescription(ls_layer *grid, int *width, int *height, int *tileWidth, int *tileHeight, int *bpp, float *noData)
{
    int ok = grid && grid->kind == LS_GRID;
    *width = ok ? grid->cols : 0;
    *height = ok ? grid->rows : 0;
    *tileWidth = *tileHeight = TILE;
    *bpp = 4;
    *noData = ok ? grid->nodata : 0;
}

/* a new grid of the same size, place and no-data value, all no data, at path */
EXPORT ls_layer *CreateGridLike(ls_layer *grid, const uint16_t *path)
{
    if (!grid || grid->kind != LS_GRID) return NULL;
    return ls_new_grid(path, grid->cols, grid->rows, grid->xll, grid->yll, grid->cell, grid->nodata);
}

EXPORT unsigned char ReadGridBlock(ls_layer *grid, int x, int y, int width, int height, float *buffer, int stride)
{
    return (unsigned char)ls_grid_block(grid, x, y, width, height, buffer, stride, 0);
}

EXPORT unsigned char WriteGridBlock(ls_layer *grid, int x, int y, int width, int height, float *buffer, int stride)
{
    return (unsigned char)ls_grid_block(grid, x, y, width, height, buffer, stride, 1);
}

EXPORT void CloseGrid(ls_layer *grid)
{
    ls_free(grid);
}
