/* Stand-in for the lost native half of 024 (FIRealDwg over the drawing database kept with each
   document): the functions the modeller's jobs call. The drawing database and the modelling
   kernel's B-rep behind it are engines that are not here. A body's solid written into a block gets
   a fresh handle, which the caller keeps and passes back; a block transform has nothing to move;
   a drawing file is not loaded (failed) and no edge geometry is known, so no two edges are found
   colinear. */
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
