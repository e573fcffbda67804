/* Stand-in for the lost native half of 025 (FIDwgUtil over the drawing database): the functions the
   modeller's jobs call. The drawing database itself is an engine that is not here: no drawing is open,
   so closing the current one, undo recording and the shutdown check have nothing to do, and the new
   blocks and references get fresh handles that the callers keep and pass back. */
#include <stdint.h>

static uint64_t last_handle;

/* DeactivateCurrentDatabase: no drawing is current */
void vf(int64_t database)
{
}

/* EnableUndoRecording (vm, vj) and DisableUndoRecording (vi, vb): no drawing change to record */
void vm(void)
{
}

void vj(void)
{
}

void vi(void)
{
}

void vb(void)
{
}

/* GetStylePrecision: no drawing is open, so the dimension style is a new drawing's standard one,
   4 decimal places for lengths (DIMDEC), none for angles (DIMADEC) */
int vn(int angular)
{
    return angular ? 0 : 4;
}

/* AssertDia: nothing left open at shutdown */
void vl(void)
{
}

void CreateDwgBlock(uint64_t *blockHandle, const uint16_t *name)
{
    *blockHandle = ++last_handle;
}

void CreateDwgBlockReference(uint64_t blockHandle, uint64_t *blockReferenceHandle)
{
    *blockReferenceHandle = ++last_handle;
}

/* the drawing objects are not held here: nothing to show, hide or erase */
void SetVisibility(uint64_t handle, int visible)
{
}

void DeleteBody(uint64_t solidHandle)
{
}

void DeleteBlockReference(uint64_t handle, int flag)
{
}
