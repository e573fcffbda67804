/* Stand-in for the lost native half of 036 (Autodesk.Catalyst.Freeway.Components.FITag.dll): the modeller's
   name manager and B-rep cache helpers that FITag calls. The name manager is a plain table per tagging
   document (cookie): the tag calls fill it (an entity's name tag, its user tags) and the look-ups read it.
   Entities come from the modelling kernel, a whole engine that is not here: it reports no entity changed
   between two delta states, so a modification leaves nothing to tag and a look-up of a tag no entity carries
   gives NULL, as the callers handle. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int primary; int secondary; } NameTagData;

/* The 24 bytes 036 allocates for an ENTITY_LIST. */
typedef struct { int count; int capacity; void **items; void *unused; } EntityList;

typedef struct { uint16_t *name; uint16_t *value; } UserTag;

typedef struct
{
    int cookie;
    void *entity;
    int kind; /* 0 body, 1 face, 2 edge, 3 vertex; -1 not named yet */
    NameTagData tag;
    int userTagCount;
    UserTag *userTags;
} Entry;

static Entry *entries;
static int entryCount;
static int nextCookie;
static int suspended;
static __thread int activeCookie = -1;
static __thread void *historyStream;

void *ALLOCATE(uint64_t size) { return malloc(size); }
void DEALLOCATE(void *p) { free(p); }

int GetCookieThreadLocal(void) { return ++nextCookie; }
int GetActivateCookie(void) { return activeCookie; }
void SetActivateCookie(int cookie) { activeCookie = cookie; }

void DestroyCookie(int cookie)
{
    int i, j, kept = 0;
    for (i = 0; i < entryCount; i++)
    {
        if (entries[i].cookie == cookie)
        {
            for (j = 0; j < entries[i].userTagCount; j++)
            {
                free(entries[i].userTags[j].name);
                free(entries[i].userTags[j].value);
            }
            free(entries[i].userTags);
        }
        else
            entries[kept++] = entries[i];
    }
    entryCount = kept;
    if (activeCookie == cookie)
        activeCookie = -1;
}

/* A scratch history stream is a record of its own; the kernel keeps nothing in it. */
void *CreateFreewayModelingScratchHistoryStream(void) { return calloc(1, 8); }
void DestroyFreewayModelingScratchHistoryStream(void *hs) { free(hs); }
void *GetHistoryStreamThreadLocal(void) { return historyStream; }
void SetHistoryStreamThreadLocal(void *hs) { historyStream = hs; }

EntityList *ConstructEntityList(EntityList *list, unsigned char check)
{
    (void)check;
    memset(list, 0, sizeof(EntityList));
    return list;
}

/* The list's own storage; its 24-byte buffer is the caller's, freed by DEALLOCATE. */
void DestructEntityList(EntityList *list) { free(list->items); }

int EntityListCount(EntityList *list) { return list ? list->count : 0; }
void *EntityListItem(EntityList *list, int index)
{
    return (list && index >= 0 && index < list->count) ? list->items[index] : NULL;
}

/* Runs before each body modification: the kernel keeps no half-made entities here; naming suspended by a
   load resumes for the modification. */
void NameMgrCleanseUninitializedEntities(void) { suspended = 0; }

void NameMgrSuspend(void) { suspended = 1; }

/* The kernel reports the entities changed between the two delta states; it holds none here, so the lists
   stay empty. */
void NameMgrMarkNamingDataOutOfDate(void *before, void *after, EntityList *bodies, EntityList *faces, EntityList *edges, EntityList *vertices)
{
    (void)before; (void)after; (void)bodies; (void)faces; (void)edges; (void)vertices;
}

static Entry *FindEntity(void *entity, int create)
{
    int i;
    for (i = 0; i < entryCount; i++)
    {
        if (entries[i].cookie == activeCookie && entries[i].entity == entity)
            return &entries[i];
    }
    if (!create)
        return NULL;
    entries = realloc(entries, (entryCount + 1) * sizeof(Entry));
    memset(&entries[entryCount], 0, sizeof(Entry));
    entries[entryCount].cookie = activeCookie;
    entries[entryCount].entity = entity;
    entries[entryCount].kind = -1;
    return &entries[entryCount++];
}

static void *FindByTag(int kind, const NameTagData *tag)
{
    int i;
    for (i = 0; i < entryCount; i++)
    {
        if (entries[i].cookie == activeCookie && entries[i].kind == kind
            && entries[i].tag.primary == tag->primary && entries[i].tag.secondary == tag->secondary)
            return entries[i].entity;
    }
    return NULL;
}

void *NameMgrFindBody(NameTagData *tag) { return FindByTag(0, tag); }
void *NameMgrFindFace(NameTagData *tag) { return FindByTag(1, tag); }
void *NameMgrFindEdge(NameTagData *tag) { return FindByTag(2, tag); }
void *NameMgrFindVertex(NameTagData *tag) { return FindByTag(3, tag); }

void NameMgrSetEntityTag(void *entity, int kind, NameTagData *tag)
{
    Entry *e;
    if (suspended || entity == NULL)
        return;
    e = FindEntity(entity, 1);
    e->kind = kind;
    e->tag = *tag;
}

unsigned char NameMgrGetEntityTag(void *entity, NameTagData *tag)
{
    Entry *e = FindEntity(entity, 0);
    if (e == NULL || e->kind < 0)
        return 0;
    *tag = e->tag;
    return 1;
}

/* Feature tags are kernel attributes; the kernel holds none. */
void *FindFeatureTag(void *entity) { (void)entity; return NULL; }

static uint16_t *CopyText(const uint16_t *text)
{
    size_t n = 0;
    uint16_t *copy;
    if (text == NULL)
        return NULL;
    while (text[n])
        n++;
    copy = malloc((n + 1) * sizeof(uint16_t));
    memcpy(copy, text, (n + 1) * sizeof(uint16_t));
    return copy;
}

int NameMgrGetUserTagCount(void *entity)
{
    Entry *e = FindEntity(entity, 0);
    return e ? e->userTagCount : 0;
}

/* The caller's marshaller frees the returned text, so each call hands out a copy. */
uint16_t *NameMgrGetUserTagName(void *entity, int index)
{
    Entry *e = FindEntity(entity, 0);
    return (e && index >= 0 && index < e->userTagCount) ? CopyText(e->userTags[index].name) : NULL;
}

uint16_t *NameMgrGetUserTagValue(void *entity, int index)
{
    Entry *e = FindEntity(entity, 0);
    return (e && index >= 0 && index < e->userTagCount) ? CopyText(e->userTags[index].value) : NULL;
}

void NameMgrAddUserTag(void *entity, const uint16_t *name, const uint16_t *value)
{
    Entry *e;
    if (entity == NULL || name == NULL)
        return;
    e = FindEntity(entity, 1);
    e->userTags = realloc(e->userTags, (e->userTagCount + 1) * sizeof(UserTag));
    e->userTags[e->userTagCount].name = CopyText(name);
    e->userTags[e->userTagCount].value = CopyText(value);
    e->userTagCount++;
}
