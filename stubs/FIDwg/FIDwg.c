/* Stand-in for the lost native half of 024 (FIRealDwg over the drawing database kept with each
   document): the functions the modeller's jobs call. The drawing database and the modelling
   kernel's B-rep behind it are engines that are not here. A body's solid written into a block gets
   a fresh handle, which the caller keeps and passes back; a block transform has nothing to move;
   a drawing file is neither loaded nor saved (failed) and no edge geometry is known, so no two
   edges are found colinear or two arcs on one circle, and no plane fits their projections. The
   managed objects come as COM interface pointers. */
#include <stdint.h>

static uint64_t last_handle;

uint64_t AppendBodyToBlock(int bodyPrimary, int bodySecondary, uint64_t blockHandle, int surfaceBody)
{
    return ++last_handle;
}

/* the transform: the 4x4 matrix row by row */
void SetBlockTransform(uint64_t blockReferenceHandle, const double *transform)
{
}

/* the drawing is not read: loading fails, and the status the caller made (a handle to it) is left as it is */
int LoadDocument(void *document, const uint16_t *fileName, int skipAppAttributes, void *status, int fromAddIn)
{
    return 0;
}

/* no drawing database to write: saving fails */
int SaveDocument(void *document, const uint16_t *fileName, int isSaveAs, void *status)
{
    return 0;
}

/* no edge geometry is known here */
int AreEdgesColinear(int edge1Primary, int edge1Secondary, void *path1, int edge2Primary, int edge2Secondary, void *path2)
{
    return 0;
}

int AreArcsConcyclic(int edge1Primary, int edge1Secondary, void *path1, int edge2Primary, int edge2Secondary, void *path2)
{
    return 0;
}

/* with no edge geometry no plane is known to show the edges' projections */
int IsProjectionSensible(void *paths, void *edgeIds, void *plane)
{
    return 0;
}

/* nor does any edge project to a circle (no circle: null) */
void *GetProjectedCircle(void *path, int edgePrimary, int edgeSecondary, void *plane)
{
    return 0;
}
