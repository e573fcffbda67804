/* Stand-in for the lost native half of 024 (FIRealDwg over the drawing database kept with each
   document): the functions the modeller's jobs call. The drawing database and the modelling
   kernel's B-rep behind it are engines that are not here. A body's solid written into a block gets
   a fresh handle, which the caller keeps and passes back, and so does a dimension added to a block;
   a block transform has nothing to move; a drawing file is neither loaded nor saved (failed), holds
   no 2-D or 3-D geometry, gives no curves or solids and keeps no host-modeller file name; no edge
   geometry is known, so no edge is closed or projects to a line or circle, no two edges are found
   colinear or parallel, two arcs on one circle or two circles concentric or for a height, and no
   plane fits their projections. The managed objects come as COM interface pointers. */
#include <stdint.h>

static uint64_t last_handle;

uint64_t AppendBodyToBlock(int bodyPrimary, int bodySecondary, uint64_t blockHandle, int surfaceBody)
{
    return ++last_handle;
}

/* a dimension in the block: a fresh handle, as a solid gets (the points are three doubles each) */
typedef struct { double x, y, z; } Vector;

uint64_t AddLinearDimension(Vector point1, Vector point2, Vector textPoint, Vector alignment, uint64_t blockId, const uint16_t *annotationPlaneName)
{
    return ++last_handle;
}

uint64_t AddAngularDimension(Vector line1Start, Vector line1End, Vector line2Start, Vector line2End, Vector textPoint, Vector normal, uint64_t blockId, const uint16_t *annotationPlaneName)
{
    return ++last_handle;
}

uint64_t AddRadialDimension(Vector center, Vector chordPoint, Vector textPoint, Vector normal, uint64_t blockId, const uint16_t *annotationPlaneName)
{
    return ++last_handle;
}

uint64_t AddDiametricDimension(Vector chordPoint, Vector farChordPoint, Vector textPoint, Vector normal, uint64_t blockId, const uint16_t *annotationPlaneName)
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

/* the drawing is not read: no geometry in it, no curves or solids given (the caller's lists, plane
   and status are left as they are), and no drawing keeps the host-modeller file's name */
int Has2DGeometry(const uint16_t *fileName)
{
    return 0;
}

int Has3DGeometry(const uint16_t *fileName)
{
    return 0;
}

void LoadCurves(const uint16_t *fileName, void *curves, void *plane, void *status)
{
}

void LoadSolids(const uint16_t *fileName, void *target, void *instanceBodies, void *bodies, void *status)
{
}

typedef struct { unsigned char bytes[16]; } Guid;

void SaveInventorName(const uint16_t *fileName, Guid documentGuid)
{
}

/* no edge geometry is known here */
int IsEdgeClosed(int edgePrimary, int edgeSecondary)
{
    return 0;
}

int IsEdgeProjectionLinear(void *path, int edgePrimary, int edgeSecondary, void *plane)
{
    return 0;
}

int IsEdgeProjectionCircular(void *path, int edgePrimary, int edgeSecondary, void *plane)
{
    return 0;
}

int AreEdgeProjectionsColinear(void *path1, int edge1Primary, int edge1Secondary, void *path2, int edge2Primary, int edge2Secondary, void *plane)
{
    return 0;
}

int AreEdgeProjectionsParallel(void *path1, int edge1Primary, int edge1Secondary, void *path2, int edge2Primary, int edge2Secondary, void *plane)
{
    return 0;
}

int AreCircleProjectionsConcentric(void *path1, int edge1Primary, int edge1Secondary, void *path2, int edge2Primary, int edge2Secondary, void *plane)
{
    return 0;
}

int AreCirclesForHeight(void *path1, int edge1Primary, int edge1Secondary, void *path2, int edge2Primary, int edge2Secondary, void *plane)
{
    return 0;
}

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
