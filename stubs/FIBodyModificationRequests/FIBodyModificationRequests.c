/* Stand-in for the lost native half of 019: the kernel history calls the body modification requests
   make, and the kernel's body, face, entity-list and parametric-history calls they make. The modelling
   kernel (its B-rep and history) is an engine that is not here and makes no change, so a history stream
   stays in one state: each stream has one delta state record, which every GetHistoryDelta hands back,
   the delta between the before and after states is empty, and rolling a stream to a state (undo, redo)
   or freeing its marks has nothing to replay. It holds no bodies or faces: no body is modified, no
   feature or edge of a face is found, no two bodies meet. An entity list is the 24 bytes the callers
   hold (as 036's stand-in lays it out), with the place its iteration is at. */
#include <stdlib.h>

typedef struct delta_state {
    const void *stream;
    struct delta_state *next;
} DELTA_STATE;

typedef struct { int count; int capacity; void **items; long next; } ENTITY_LIST;

static DELTA_STATE *states;

DELTA_STATE *GetHistoryDelta(const void *historyStream)
{
    DELTA_STATE *state;

    for (state = states; state; state = state->next)
        if (state->stream == historyStream)
            return state;
    state = malloc(sizeof *state);
    state->stream = historyStream;
    state->next = states;
    states = state;
    return state;
}

/* the stream's one state is the one it is rolled to: nothing to replay */
void InitHistoryStream(const void *historyStream, DELTA_STATE *state)
{
}

/* the marks a preview began: the kernel kept none */
void FreeHistoryStream(const void *historyStream)
{
}

unsigned char IsBodyModified(void *body)
{
    return 0;
}

/* IsBodyValid: the kernel's check of a body; with no B-rep here a body the kernel hands over has
   nothing to find fault with, and no body is not valid */
unsigned char IsBodyValid(void *body)
{
    return body != 0;
}

/* bodies are the kernel's; it holds none here */
void FreeBody(void *body)
{
}

/* the occurrence of a pattern that made a face is a kernel attribute on it: no face carries one here */
int GetFaceOccurrenceId(void *face, int featureId)
{
    return -1;
}

/* the entity's index in the list, added at the end when it is not yet in (the caller fills a face
   list this way) */
int IndexOfEntity(ENTITY_LIST *list, void *entity)
{
    int i;

    for (i = 0; i < list->count; i++)
        if (list->items[i] == entity)
            return i;
    if (list->count == list->capacity) {
        list->capacity = list->capacity ? 2 * list->capacity : 8;
        list->items = realloc(list->items, list->capacity * sizeof *list->items);
    }
    list->items[list->count] = entity;
    return list->count++;
}

/* rewinds the list's iteration to its first entity; the list keeps its entities */
void InitEntityList(ENTITY_LIST *list)
{
    list->next = 0;
}

/* the entity the iteration is at, which then moves on; null past the last */
void *NextEntity(ENTITY_LIST *list)
{
    return list->next < list->count ? list->items[list->next++] : 0;
}

/* the parametric history (the tweaker's SMI) is the kernel's: a parameter set, a selection or an
   error reset changes no body here */
void SetParameterValue(int smiId, int parameterId, double value)
{
}

void SetParameterTransform(int smiId, int parameterId, const double *elements)
{
}

void SelectParameter(int smiId)
{
}

void ResetErrorState(int smiId)
{
}

/* the tweaker's reactor: the native half made it, so it is freed here */
void delete(void *pointer)
{
    free(pointer);
}

/* features are kernel attributes on faces: no face carries one here */
int GetFeatureFaceCount(void *entity, int featureId)
{
    return 0;
}

void *GetFeatureFace(void *entity, int featureId, int index)
{
    return 0;
}

unsigned char BodiesIntersect(void *body1, void *body2)
{
    return 0;
}
