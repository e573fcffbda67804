/* Stand-in for the lost native half of 077 (PriveRo.SyvotroPlus.PlugIns.Solvers.ACGridSplicerNet.dll): the grid
   splicer over ESRI ASCII grids. A grid file is read from its header (ncols, nrows, xllcorner or xllcenter, yllcorner
   or yllcenter, cellsize, NODATA_value) and values, top row first. Such a grid carries no coordinate system: grids
   are local, and a result asked for in a coordinate system would need a reprojection, which this stand-in does not
   do (the splice fails, as the engine fails it). The result is an ESRI ASCII grid over the grids' common extent at
   the splicer's cell size; where grids overlap, a cell takes their average (mode 0), the last grid's value (stamp,
   2), the minimum (3) or the maximum (4). Strings are the managed side's UTF-16 text. */
#include <ctype.h>
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar;

typedef struct
{
    int cols, rows;
    double left, bottom, cellSize, noData;
    float *values;
} Grid;

typedef struct
{
    int overlapMode, reproject;
    double cellSize, progress;
    int8_t terminate;
    int count;
    Grid *grids;
    wchar description[64];
} Splicer;

static void toPath(char *dst, size_t size, const wchar *src)
{
    size_t n = 0;
    for (; src && *src && n + 4 < size; src++)
    {
        unsigned c = *src;
        if (c < 0x80)
            dst[n++] = (char)c;
        else if (c < 0x800)
        {
            dst[n++] = (char)(0xC0 | (c >> 6));
            dst[n++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            dst[n++] = (char)(0xE0 | (c >> 12));
            dst[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            dst[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    dst[n] = 0;
}

/* Reads the header, and the values when asked; false for a file that is no ESRI ASCII grid. */
static int readGrid(const wchar *fileName, Grid *grid, int withValues)
{
    char path[4096], key[64];
    double value, x = NAN, y = NAN;
    int centre = 0;
    FILE *f;
    memset(grid, 0, sizeof *grid);
    grid->noData = -9999;
    toPath(path, sizeof path, fileName);
    if (!(f = fopen(path, "r")))
        return 0;
    for (int i = 0; i < 6; i++)
    {
        long at = ftell(f);
        if (fscanf(f, "%63s %lf", key, &value) != 2)
        {
            fseek(f, at, SEEK_SET);
            break;
        }
        for (char *k = key; *k; k++)
            *k = (char)tolower((unsigned char)*k);
        if (!strcmp(key, "ncols")) grid->cols = (int)value;
        else if (!strcmp(key, "nrows")) grid->rows = (int)value;
        else if (!strcmp(key, "xllcorner")) x = value;
        else if (!strcmp(key, "yllcorner")) y = value;
        else if (!strcmp(key, "xllcenter")) { x = value; centre = 1; }
        else if (!strcmp(key, "yllcenter")) { y = value; centre = 1; }
        else if (!strcmp(key, "cellsize")) grid->cellSize = value;
        else if (!strcmp(key, "nodata_value")) grid->noData = value;
        else
        {
            fseek(f, at, SEEK_SET);
            break;
        }
    }
    if (grid->cols <= 0 || grid->rows <= 0 || grid->cellSize <= 0 || isnan(x) || isnan(y))
    {
        fclose(f);
        return 0;
    }
    grid->left = centre ? x - grid->cellSize / 2 : x;
    grid->bottom = centre ? y - grid->cellSize / 2 : y;
    if (withValues)
    {
        size_t n = (size_t)grid->cols * grid->rows;
        if (!(grid->values = malloc(n * sizeof(float))))
        {
            fclose(f);
            return 0;
        }
        for (size_t i = 0; i < n; i++)
        {
            if (fscanf(f, "%lf", &value) != 1)
            {
                free(grid->values);
                grid->values = NULL;
                fclose(f);
                return 0;
            }
            grid->values[i] = (float)value;
        }
    }
    fclose(f);
    return 1;
}

/* extent: left, right, bottom, top. The grid has no coordinate system (both null). */
int getGridInfo(const wchar *fileName, double *cellSize, double *extent, void **geo, void **prj)
{
    Grid grid;
    *geo = NULL;
    *prj = NULL;
    if (!readGrid(fileName, &grid, 0))
        return 0;
    *cellSize = grid.cellSize;
    extent[0] = grid.left;
    extent[1] = grid.left + grid.cols * grid.cellSize;
    extent[2] = grid.bottom;
    extent[3] = grid.bottom + grid.rows * grid.cellSize;
    return 1;
}

/* -1: a local system (none). */
int checkGeoCoorSys(void *coorSys) { return coorSys ? 0 : -1; }
/* Bit 0 set: the grid is in the result's system already (both local). */
int prjsCompability(void *gridPrj, void *gridGeo, void *geo, void *prj) { return !gridPrj && !gridGeo && !geo && !prj; }
int prjAndCoordSysEq(void *geo1, void *geo2) { return !geo1 && !geo2; }
int prjSysEq(void *prj1, void *prj2) { return !prj1 && !prj2; }
void releaseGeoCoorSys(void *coorSys) { free(coorSys); }
void releasePrjCoorSys(void *prj) { free(prj); }

Splicer *newSplicer(int overlapMode, double cellSize, int8_t compress, void *geo, void *prj)
{
    Splicer *s = calloc(1, sizeof(Splicer));
    (void)compress; (void)geo; (void)prj;
    if (s)
    {
        s->overlapMode = overlapMode;
        s->cellSize = cellSize;
    }
    return s;
}

void addGrid(Splicer *s, const wchar *fileName, int8_t needToReproject)
{
    Grid *grids = realloc(s->grids, (s->count + 1) * sizeof(Grid));
    if (!grids)
        return;
    s->grids = grids;
    if (needToReproject)
        s->reproject = 1;
    if (readGrid(fileName, &s->grids[s->count], 1))
        s->count++;
}

static const char *describe(Splicer *s, const char *text)
{
    int i = 0;
    for (; text[i] && i < 63; i++)
        s->description[i] = (unsigned char)text[i];
    s->description[i] = 0;
    return text;
}

/* A grid's value at a point; NAN outside it or where it has no value. */
static double valueAt(const Grid *g, double x, double y)
{
    int col = (int)floor((x - g->left) / g->cellSize), row = g->rows - 1 - (int)floor((y - g->bottom) / g->cellSize);
    float v;
    if (col < 0 || col >= g->cols || row < 0 || row >= g->rows)
        return NAN;
    v = g->values[(size_t)row * g->cols + col];
    return v == (float)g->noData ? NAN : v;
}

int splice(Splicer *s, const wchar *destFileName)
{
    double left = 0, right = 0, bottom = 0, top = 0, cellSize = s->cellSize;
    int cols, rows;
    char path[4096];
    FILE *f;
    describe(s, "Splicing grids");
    s->progress = 0;
    if (s->count == 0 || s->reproject)
        return 0;
    for (int i = 0; i < s->count; i++)
    {
        Grid *g = &s->grids[i];
        double r = g->left + g->cols * g->cellSize, t = g->bottom + g->rows * g->cellSize;
        if (i == 0 || g->left < left) left = g->left;
        if (i == 0 || r > right) right = r;
        if (i == 0 || g->bottom < bottom) bottom = g->bottom;
        if (i == 0 || t > top) top = t;
        if (s->cellSize <= 0 && (cellSize <= 0 || g->cellSize < cellSize))
            cellSize = g->cellSize;
    }
    cols = (int)ceil((right - left) / cellSize - 1e-9);
    rows = (int)ceil((top - bottom) / cellSize - 1e-9);
    toPath(path, sizeof path, destFileName);
    if (!(f = fopen(path, "w")))
        return 0;
    fprintf(f, "ncols %d\nnrows %d\nxllcorner %.17g\nyllcorner %.17g\ncellsize %.17g\nNODATA_value -9999\n", cols, rows, left, bottom, cellSize);
    for (int row = 0; row < rows; row++)
    {
        double y = bottom + (rows - row - 0.5) * cellSize;
        for (int col = 0; col < cols; col++)
        {
            double x = left + (col + 0.5) * cellSize, result = NAN, sum = 0;
            int found = 0;
            if (s->terminate)
            {
                fclose(f);
                return 0;
            }
            for (int i = 0; i < s->count; i++)
            {
                double v = valueAt(&s->grids[i], x, y);
                if (isnan(v))
                    continue;
                found++;
                sum += v;
                if (found == 1 || s->overlapMode == 2 || (s->overlapMode == 3 && v < result) || (s->overlapMode == 4 && v > result))
                    result = v;
            }
            if (found && s->overlapMode == 0)
                result = sum / found;
            fprintf(f, col ? " %.9g" : "%.9g", found ? result : -9999.0);
        }
        fputc('\n', f);
        s->progress = (double)(row + 1) / rows;
    }
    return fclose(f) == 0;
}

double getProgress(Splicer *s) { return s->progress; }
int terminateCalculation(Splicer *s) { s->terminate = 1; return 1; }
wchar *getTaskDescription(Splicer *s) { return s->description; }
float getCellSize(Splicer *s) { return (float)s->cellSize; }

float getMinCellSize(Splicer *s)
{
    double min = 0;
    for (int i = 0; i < s->count; i++)
        if (i == 0 || s->grids[i].cellSize < min)
            min = s->grids[i].cellSize;
    return (float)min;
}

void EchDelete(Splicer *s)
{
    if (!s)
        return;
    for (int i = 0; i < s->count; i++)
        free(s->grids[i].values);
    free(s->grids);
    free(s);
}
