/* Stand-in for the lost native half of 021 (Autodesk.Catalyst.Freeway.Components.FIDCM2Solver.dll): operator
   new/delete and the solve set of the 2-D constraint solver. The solver is a whole engine and is not here: the
   solve set takes the dimensions it is given (each gets an id), moves no geometry, and a solve answers "not
   solved" with no geometry named over-constrained, which the callers report as a generic solve failure. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* The 216 bytes DCM2Solver allocates for a solve set. */
typedef struct { int nextDimensionId; int dimensionCount; char unused[208]; } SolveSet;

void *new(uint64_t size) { return malloc(size); }
void delete(void *p) { free(p); }

SolveSet *Construct(SolveSet *self)
{
    memset(self, 0, sizeof(SolveSet));
    return self;
}

void Destruct(SolveSet *self) { (void)self; }

/* The geometries, dimensions and lists come as references to the managed objects; the engine that would
   read them is not here. */
void Populate(SolveSet *self, void *geometries) { (void)self; (void)geometries; }

void Autoconstrain(SolveSet *self, void *geometries, void *geomsToDrag, double snapTol, int flags, unsigned char dragging)
{
    (void)self; (void)geometries; (void)geomsToDrag; (void)snapTol; (void)flags; (void)dragging;
}

/* A trial add tells the id the dimension would get without taking it. */
int AddDimension(SolveSet *self, void *dimension, void *geometries, unsigned char trial)
{
    (void)dimension; (void)geometries;
    if (trial)
        return self->nextDimensionId;
    self->dimensionCount++;
    return self->nextDimensionId++;
}

void ModifyDimension(SolveSet *self, int dimId, double value) { (void)self; (void)dimId; (void)value; }
void RemoveDimension(SolveSet *self, int dimId) { (void)dimId; if (self->dimensionCount > 0) self->dimensionCount--; }
void RemoveGeometry(SolveSet *self, int geomId) { (void)self; (void)geomId; }
int CheckStatus(SolveSet *self, int geomId) { (void)self; (void)geomId; return 0; }

typedef struct { double x, y, z; } Triple;

unsigned char Drag(SolveSet *self, void *geometries, void *geomsToDrag, Triple translate, Triple position, void *changed)
{
    (void)self; (void)geometries; (void)geomsToDrag; (void)translate; (void)position; (void)changed;
    return 0;
}

void Reset(SolveSet *self, void *geometries, void *changed) { (void)self; (void)geometries; (void)changed; }
void UpdateSketch(SolveSet *self, void *geometries, void *changed) { (void)self; (void)geometries; (void)changed; }
void Fix(SolveSet *self, void *geometries, void *fixedGeoms) { (void)self; (void)geometries; (void)fixedGeoms; }

unsigned char Solve(SolveSet *self, void *geometries, void *changed, void *overConstrained)
{
    (void)self; (void)geometries; (void)changed; (void)overConstrained;
    return 0;
}

void UpdateInitialGeometries(SolveSet *self, void *geometries, void *changed) { (void)self; (void)geometries; (void)changed; }
