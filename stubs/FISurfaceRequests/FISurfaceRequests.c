/* Stand-in for the lost native half of 035: the sculpt preview's cells, the extend-surface feature's
   record, the copies of the native structs the requests hold, and the kernel's surface calls. The cells
   are the modelling kernel's boolean of the tools, an engine that is not here: a new cell set gets a
   fresh id (the SMI id the request keeps and passes back), its tools hold no B-rep to cut, so it has no
   cells. The extend feature keeps what the request sets (body, edges, distance, flag, type); the kernel
   that would extend the surface is not here. It holds no bodies or faces: a trim's region has no faces,
   no face is tagged. An entity list is the 24 bytes the callers hold (as 036's stand-in lays it out). */
#include <stdlib.h>
#include <string.h>

typedef struct { int count; int capacity; void **items; void *unused; } ENTITY_LIST;

typedef struct {
    void *body;
    void **edges;
    int *edgeGroups;
    int edgeCount;
    double value;
    int flag;
    int type;
} UCExtendSurf;

static int last_smi;

int NewSculptCells(void)
{
    return ++last_smi;
}

void AddSculptCellsTool(int smiId, void *tool)
{
}

int GetSculptCellCount(int smiId)
{
    return 0;
}

void *GetSculptCell(int smiId, int cell)
{
    return 0;
}

unsigned char IsSculptCellInsideTool(int smiId, int cell, int tool)
{
    return 0;
}

/* ResetSMI: the cell set holds nothing to free */
void ReleaseSMI(int smiId)
{
}

/* IsBodyValid: the kernel's check of a body; with no B-rep here a body the kernel hands over has
   nothing to find fault with, and no body is not valid */
unsigned char IsBodyValid(void *body)
{
    return body != 0;
}

/* bodies are the kernel's; it holds none here */
void DeleteBody(void *body)
{
}

/* the sculpt's new faces: the kernel made none to tag */
void TagFeatureFaces(void *body, int featureId)
{
}

void CopyEntityList(ENTITY_LIST *target, const ENTITY_LIST *source)
{
    void **items = source->count ? malloc(source->count * sizeof *items) : 0;

    if (source->count)
        memcpy(items, source->items, source->count * sizeof *items);
    free(target->items);
    target->items = items;
    target->count = target->capacity = source->count;
}

void DeleteEntityList(ENTITY_LIST *list)
{
    free(list->items);
    list->items = 0;
    list->count = list->capacity = 0;
}

void CopySizedBlock24(void *target, const void *source)
{
    memmove(target, source, 24);
}

/* ASM transf: 112 bytes */
void CopyTransf(void *target, const void *source)
{
    memmove(target, source, 112);
}

UCExtendSurf *NewUCExtendSurf(void)
{
    return calloc(1, sizeof(UCExtendSurf));
}

void DeleteUCExtendSurf(UCExtendSurf *extendSurf)
{
    if (extendSurf) {
        free(extendSurf->edges);
        free(extendSurf->edgeGroups);
        free(extendSurf);
    }
}

/* the body whose surface the feature extends */
void SetExtendSurfBody(UCExtendSurf *extendSurf, void *body)
{
    extendSurf->body = body;
}

void SetExtendSurfDouble(UCExtendSurf *extendSurf, double value)
{
    extendSurf->value = value;
}

void SetExtendSurfFlag(UCExtendSurf *extendSurf, unsigned char flag)
{
    extendSurf->flag = flag;
}

void SetExtendSurfType(UCExtendSurf *extendSurf, int type)
{
    extendSurf->type = type;
}

/* an edge to extend, with the index of its chain of connected edges */
void AddExtendSurfEdge(UCExtendSurf *extendSurf, void *edge, int edgeGroup)
{
    extendSurf->edges = realloc(extendSurf->edges, (extendSurf->edgeCount + 1) * sizeof(void *));
    extendSurf->edgeGroups = realloc(extendSurf->edgeGroups, (extendSurf->edgeCount + 1) * sizeof(int));
    extendSurf->edges[extendSurf->edgeCount] = edge;
    extendSurf->edgeGroups[extendSurf->edgeCount++] = edgeGroup;
}

/* the trim feature is made by the kernel's imprint, which is not here: none is held, and its region of
   a face has no faces */
void DeleteUCSurfTrim(void *surfTrim)
{
}

int GetSurfTrimSameGroupFaceCount(void *surfTrim, void *face)
{
    return 0;
}

void *GetSurfTrimSameGroupFace(void *surfTrim, void *face, int index)
{
    return 0;
}

/* the patch feature is the kernel's: it keeps no boundary here */
void AddSurfacePatchEdge(void *surfacePatch, void *edge, int continuity)
{
}
