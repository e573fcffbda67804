/* Stand-in for the lost native half of 129 (PriveRo.Syvotro.Core.SdeBridge.dll): only the functions the jobs call,
   doing the plain work their callers imply.
   - Coordinate systems: native geographic systems and projections are plain records. A record that holds only its
     SYVOTRO code (as 119 makes them) takes its definition from a small table of the codes of 119's EpsgCodes.xml this
     stand-in knows: geographic WGS 84 (1) and ETRS89 (2), UTM zones 31N-33N on WGS 84 (1-3) and ETRS89 UTM 32N (4).
   - Layers: a point layer is a text file of this stand-in's own ("SYVOTRO-STANDIN-LAYER 1", then its class, geometry
     kind, pyramid levels, geographic system, projection, its attribute fields ("field <type> <name>"), and "points N"
     followed by N lines "x y z" and the point's attribute values); a "values N" section after them, which the layer
     store of the other GIS stand-ins writes, is kept as it is.
   - ISD conversion (129's IsdConverter): point layers are created and filled point by point, and read back point by
     point for an export, reprojected as above; a float raster is imported into a grid of the layer store placed by
     the extent it is given (square cells of the extent's width over the columns), its cells as read (not reprojected);
     the storage and packing parameters are taken and kept aside, as the plain file stores the values as they are.
   - Reprojection: between geographic WGS 84 and transverse Mercator (UTM) projections on the same ellipsoid, computed
     with the transverse Mercator series; any other pair is refused as the engine refuses it (no layer, false).
   - Pyramids: each level keeps a quarter of the points of the level below, down to one point.
   - Grids of the layer store open as attribute rasters and give their cells' values and, for an export, their lines. Selections, tags and drawing
     take GCHandles of managed objects the engine calls back into, which plain C cannot: they give no result.
   Strings are the managed side's UTF-16 text. */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "../LayerStore/layerstore.c"

typedef uint16_t wchar;

#define TAG_GEO 0x47454f31
#define TAG_PRJ 0x50524a31
#define NAME_LEN 96
#define MAX_PARAMS 16
#define MAX_FIELDS 32

typedef struct
{
    int tag;
    int type, spheroidType, datumId, code;
    double a, rf, primeMeridian, unitAngle;
    double shift[10];
    wchar name[NAME_LEN], datumName[NAME_LEN], spheroidName[NAME_LEN], primeMeridianName[NAME_LEN], unitAngleName[NAME_LEN];
} Geo;

typedef struct
{
    int tag;
    int type, code, geoIndex, typeSet;
    double unit;
    int count;
    double params[MAX_PARAMS];
    wchar name[NAME_LEN], typeName[NAME_LEN], unitName[NAME_LEN];
} Prj;

/* The managed side reads the map directory's first field (the count of deleted records): it leads the layer. */
typedef struct
{
    uint64_t boxesN;
    char path[4096];
    int levels;
    Geo *geo;
    Prj *prj;
    uint64_t count, capacity;
    double *xyz;
    int fields;
    int fieldType[MAX_FIELDS];
    wchar fieldName[MAX_FIELDS][NAME_LEN];
    double *values;
    int created;
    double *tail;   /* a "values N" section after the points (the layer store of the other GIS stand-ins), kept */
    int grid;       /* a grid of the layer store ("SLYR"): an attribute raster */
    ls_layer *store; /* that grid, read through the layer store */
    uint64_t cells;  /* the cells added to a created grid */
} Layer;

#define SD_FEATURE 65536
#define SD_RASTER 262144
#define SD_RASTER_ATTRIBUTE 262656
#define OBJ_POINTZATTR 73728
#define OBJ_ATTRIBUTE_FLOAT 262659

/* ---- text ---- */

static void wset(wchar *dst, const char *src)
{
    int i = 0;
    for (; src && src[i] && i < NAME_LEN - 1; i++)
        dst[i] = (unsigned char)src[i];
    dst[i] = 0;
}

static void wcopy(wchar *dst, const wchar *src)
{
    int i = 0;
    for (; src && src[i] && i < NAME_LEN - 1; i++)
        dst[i] = src[i];
    dst[i] = 0;
}

static void wtoa(char *dst, size_t size, const wchar *src)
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

static wchar emptyText[1];

/* ---- memory and task descriptions ---- */

void *new(uint64_t size) { return calloc(1, size ? size : 1); }
/* exported under the managed side's entry name "?delete@@$$FYSXPEAX@Z" through the assembly's dllmap */
void sde_delete(void *p) { free(p); }

typedef struct { wchar *text; } Description;

static void describe(void *description, const char *text)
{
    Description *d = (Description *)description;
    if (!d)
        return;
    free(d->text);
    d->text = calloc(NAME_LEN, sizeof(wchar));
    if (d->text)
        wset(d->text, text);
}

void *ConstructNativeDescription(void *p) { if (p) ((Description *)p)->text = NULL; return p; }
void lmq(void *p) { if (p) { free(((Description *)p)->text); ((Description *)p)->text = NULL; } }
static wchar *descriptionText(void *p) { return p && ((Description *)p)->text ? ((Description *)p)->text : emptyText; }
wchar *CString(void *p) { return descriptionText(p); }
wchar *GetString(void *p) { return descriptionText(p); }
wchar *getReprojectionTaskDescrFromArray(void *p) { return descriptionText(p); }

/* ---- coordinate systems ---- */

static const double Wgs84A = 6378137.0, Wgs84Rf = 298.257223563, Grs80Rf = 298.257222101;

/* A record holding only its SYVOTRO code takes the definition of that code, where the table has it. */
static void resolveGeo(Geo *g)
{
    if (!g || g->a != 0 || (g->code != 1 && g->code != 2))
        return;
    g->a = Wgs84A;
    g->rf = g->code == 1 ? Wgs84Rf : Grs80Rf;
    g->unitAngle = M_PI / 180.0;
    g->datumId = g->code;
    if (!g->name[0])
        wset(g->name, g->code == 1 ? "WGS 84" : "ETRS89");
    wset(g->datumName, g->code == 1 ? "World Geodetic System 1984" : "European Terrestrial Reference System 1989");
    wset(g->spheroidName, g->code == 1 ? "WGS 84" : "GRS 1980");
    wset(g->primeMeridianName, "Greenwich");
    wset(g->unitAngleName, "degree");
}

static void resolvePrj(Prj *p)
{
    static const char *names[] = { "", "WGS 84 / UTM zone 31N", "WGS 84 / UTM zone 32N", "WGS 84 / UTM zone 33N", "ETRS89 / UTM zone 32N" };
    static const int zones[] = { 0, 31, 32, 33, 32 };
    if (!p || p->count != 0 || p->typeSet || p->code < 1 || p->code > 4)
        return;
    p->type = 0; /* transverse Mercator */
    p->typeSet = 1;
    p->geoIndex = p->code == 4 ? 2 : 1;
    p->unit = 1.0;
    if (!p->name[0])
        wset(p->name, names[p->code]);
    wset(p->typeName, "Transverse Mercator");
    wset(p->unitName, "metre");
    p->params[0] = zones[p->code] * 6.0 - 183.0;
    p->params[1] = 0.0;
    p->params[2] = 0.9996;
    p->params[3] = 500000.0;
    p->params[4] = 0.0;
    p->count = 5;
}

Geo *new_geoCoorSys(void) { Geo *g = calloc(1, sizeof(Geo)); if (g) { g->tag = TAG_GEO; g->type = -1; } return g; }
Prj *new_prjCoorSys(void) { Prj *p = calloc(1, sizeof(Prj)); if (p) { p->tag = TAG_PRJ; p->unit = 1.0; } return p; }
void release_geoCoorSys(Geo *g) { free(g); }
void release_prjCoorSys(Prj *p) { free(p); }
void initPrjBase(void) { }

#define GEO(self) Geo *g = (Geo *)(self); resolveGeo(g)
#define PRJ(self) Prj *p = (Prj *)(self); resolvePrj(p)

int GetCoorSysType(void *self) { GEO(self); return g->type; }
int GetDatumId(void *self) { GEO(self); return g->datumId; }
wchar *GetDatumName(void *self) { GEO(self); return g->datumName; }
void GetDatumShift(void *self, double *shift) { GEO(self); memcpy(shift, g->shift, sizeof g->shift); }
double GetEquatorialRadius(void *self) { GEO(self); return g->a; }
double GetPrimeMeridian(void *self) { GEO(self); return g->primeMeridian; }
wchar *GetPrimeMeridianName(void *self) { GEO(self); return g->primeMeridianName; }
double GetReverseFlattening(void *self) { GEO(self); return g->rf; }
wchar *GetSpheroidName(void *self) { GEO(self); return g->spheroidName; }
int GetSpheroidType(void *self) { GEO(self); return g->spheroidType; }
double GetUnitAngle(void *self) { GEO(self); return g->unitAngle; }
wchar *GetUnitAngleName(void *self) { GEO(self); return g->unitAngleName; }
void SetCoorSysType(void *self, int v) { ((Geo *)self)->type = v; }
void SetDatumId(void *self, int v) { ((Geo *)self)->datumId = v; }
void SetDatumName(void *self, wchar *v) { wcopy(((Geo *)self)->datumName, v); }
void SetDatumShift(void *self, double *v) { memcpy(((Geo *)self)->shift, v, sizeof ((Geo *)self)->shift); }
void SetPrimeMeridian(void *self, wchar *name, double v) { wcopy(((Geo *)self)->primeMeridianName, name); ((Geo *)self)->primeMeridian = v; }
void SetSpheroid(void *self, int type, double a, double rf) { Geo *g = self; g->spheroidType = type; g->a = a; g->rf = rf; }
void SetSpheroidName(void *self, wchar *v) { wcopy(((Geo *)self)->spheroidName, v); }
void SetUnitAngle(void *self, wchar *name, double v) { wcopy(((Geo *)self)->unitAngleName, name); ((Geo *)self)->unitAngle = v; }

void AddProjParameter(void *self, double v) { Prj *p = self; if (p->count < MAX_PARAMS) p->params[p->count++] = v; }
int GetGeoCoorSysIndex(void *self) { PRJ(self); return p->geoIndex; }
double GetProjParameter(void *self, int i) { PRJ(self); return i >= 0 && i < p->count ? p->params[i] : 0.0; }
wchar *GetProjParameterName(void *self, int i)
{
    static wchar names[5][NAME_LEN];
    static const char *tm[] = { "Longitude of natural origin", "Latitude of natural origin", "Scale factor at natural origin", "False easting", "False northing" };
    PRJ(self);
    if (p->type != 0 || i < 0 || i > 4)
        return emptyText;
    wset(names[i], tm[i]);
    return names[i];
}
int GetProjParametersCount(void *self) { PRJ(self); return p->count; }
int GetProjType(void *self) { PRJ(self); return p->type; }
wchar *GetProjTypeName(void *self) { PRJ(self); return p->typeName; }
double GetUnit(void *self) { PRJ(self); return p->unit; }
wchar *GetUnitName(void *self) { PRJ(self); return p->unitName; }
void SetGeoCoorSysIndex(void *self, int v) { ((Prj *)self)->geoIndex = v; }
void SetProjType(void *self, int type, wchar *name) { Prj *p = self; p->type = type; wcopy(p->typeName, name); p->typeSet = name != NULL; }
void SetUnit(void *self, wchar *name, double v) { wcopy(((Prj *)self)->unitName, name); ((Prj *)self)->unit = v; }

/* Members both kinds of system have: the record's tag tells which it is. */
wchar *GetName(void *self)
{
    if (*(int *)self == TAG_GEO) { GEO(self); return g->name; }
    PRJ(self);
    return p->name;
}
void SetName(void *self, wchar *v) { wcopy(*(int *)self == TAG_GEO ? ((Geo *)self)->name : ((Prj *)self)->name, v); }
int GetSyvotroCode(void *self) { return *(int *)self == TAG_GEO ? ((Geo *)self)->code : ((Prj *)self)->code; }
void SetSyvotroCode(void *self, int v) { if (*(int *)self == TAG_GEO) ((Geo *)self)->code = v; else ((Prj *)self)->code = v; }

static Geo *geoOfCode(int code) { Geo *g = new_geoCoorSys(); if (g) { g->code = code; resolveGeo(g); } return g; }

/* ---- layer files ---- */

/* The bridge's own layers; a handle that is none of them is a layer of the other GIS stand-ins' store. */
static Layer **bridgeLayers;
static size_t bridgeLayerCount, bridgeLayerCapacity;

static Layer *newLayer(void)
{
    Layer *l;
    if (bridgeLayerCount == bridgeLayerCapacity)
    {
        size_t capacity = bridgeLayerCapacity ? 2 * bridgeLayerCapacity : 16;
        Layer **layers = realloc(bridgeLayers, capacity * sizeof(Layer *));
        if (!layers)
            return NULL;
        bridgeLayers = layers;
        bridgeLayerCapacity = capacity;
    }
    if ((l = calloc(1, sizeof(Layer))) != NULL)
        bridgeLayers[bridgeLayerCount++] = l;
    return l;
}

static int isBridgeLayer(const void *p)
{
    for (size_t i = 0; i < bridgeLayerCount; i++)
        if (bridgeLayers[i] == p)
            return 1;
    return 0;
}

static void freeLayer(Layer *l)
{
    if (!l)
        return;
    for (size_t i = 0; i < bridgeLayerCount; i++)
        if (bridgeLayers[i] == l)
        {
            bridgeLayers[i] = bridgeLayers[--bridgeLayerCount];
            break;
        }
    free(l->geo);
    free(l->prj);
    free(l->xyz);
    free(l->values);
    free(l->tail);
    ls_free(l->store);
    free(l);
}

static void readName(FILE *f, wchar *dst)
{
    char text[NAME_LEN];
    if (fgets(text, sizeof text, f))
    {
        char *s = text;
        while (*s == ' ')
            s++;
        s[strcspn(s, "\r\n")] = 0;
        wset(dst, s);
    }
}

static Layer *readLayer(const char *path)
{
    FILE *f = fopen(path, "r");
    char word[64];
    int version = 0, kind = 0, geometry = 0;
    Layer *l;
    if (!f)
        return NULL;
    if (fscanf(f, "%63s %d", word, &version) != 2 || strcmp(word, "SYVOTRO-STANDIN-LAYER") != 0
        || fscanf(f, " class %d geometry %d", &kind, &geometry) != 2 || kind != SD_FEATURE || !(l = newLayer()))
    {
        fclose(f);
        return NULL;
    }
    snprintf(l->path, sizeof l->path, "%s", path);
    l->levels = 1;
    while (fscanf(f, "%63s", word) == 1)
    {
        if (!strcmp(word, "levels"))
        {
            if (fscanf(f, "%d", &l->levels) != 1)
                break;
        }
        else if (!strcmp(word, "geo"))
        {
            Geo *g = l->geo = new_geoCoorSys();
            if (fscanf(f, "%d %d %lf %lf %lf %lf", &g->code, &g->type, &g->a, &g->rf, &g->unitAngle, &g->primeMeridian) != 6)
                break;
            readName(f, g->name);
            resolveGeo(g);
        }
        else if (!strcmp(word, "prj"))
        {
            Prj *p = l->prj = new_prjCoorSys();
            if (fscanf(f, "%d %d %lf %d %d", &p->code, &p->type, &p->unit, &p->geoIndex, &p->count) != 5 || p->count > MAX_PARAMS)
                break;
            for (int i = 0; i < p->count; i++)
                if (fscanf(f, "%lf", &p->params[i]) != 1)
                    break;
            p->typeSet = 1;
            if (p->type == 0)
                wset(p->typeName, "Transverse Mercator");
            readName(f, p->name);
        }
        else if (!strcmp(word, "field"))
        {
            if (l->fields == MAX_FIELDS || fscanf(f, "%d", &l->fieldType[l->fields]) != 1)
                break;
            readName(f, l->fieldName[l->fields++]);
        }
        else if (!strcmp(word, "points"))
        {
            unsigned long long n = 0;
            if (fscanf(f, "%llu", &n) != 1 || !(l->xyz = malloc((n ? n : 1) * 3 * sizeof(double)))
                || !(l->values = calloc((n ? n : 1) * (l->fields ? l->fields : 1), sizeof(double))))
                break;
            l->capacity = n;
            for (l->count = 0; l->count < n; l->count++)
            {
                int read = fscanf(f, "%lf %lf %lf", &l->xyz[3 * l->count], &l->xyz[3 * l->count + 1], &l->xyz[3 * l->count + 2]);
                for (int i = 0; i < l->fields; i++)
                    read += fscanf(f, "%lf", &l->values[l->count * l->fields + i]);
                if (read != 3 + l->fields)
                    break;
            }
            if (l->count == n)
            {
                unsigned long long tail = 0;
                if (fscanf(f, " values %llu", &tail) == 1 && tail == n && (l->tail = calloc(n ? n : 1, sizeof(double))))
                    for (uint64_t i = 0; i < n && fscanf(f, "%lf", &l->tail[i]) == 1; i++)
                        ;
                fclose(f);
                return l;
            }
            break;
        }
        else
            break;
    }
    fclose(f);
    freeLayer(l);
    return NULL;
}

static int writeLayer(const Layer *l, const char *path)
{
    FILE *f = fopen(path, "w");
    char name[NAME_LEN * 3];
    if (!f)
        return 0;
    fprintf(f, "SYVOTRO-STANDIN-LAYER 1\nclass %d\ngeometry %d\nlevels %d\n", SD_FEATURE, OBJ_POINTZATTR, l->levels);
    if (l->geo)
    {
        wtoa(name, sizeof name, l->geo->name);
        fprintf(f, "geo %d %d %.17g %.17g %.17g %.17g %s\n", l->geo->code, l->geo->type, l->geo->a, l->geo->rf, l->geo->unitAngle, l->geo->primeMeridian, name);
    }
    if (l->prj)
    {
        fprintf(f, "prj %d %d %.17g %d %d", l->prj->code, l->prj->type, l->prj->unit, l->prj->geoIndex, l->prj->count);
        for (int i = 0; i < l->prj->count; i++)
            fprintf(f, " %.17g", l->prj->params[i]);
        wtoa(name, sizeof name, l->prj->name);
        fprintf(f, " %s\n", name);
    }
    for (int i = 0; i < l->fields; i++)
    {
        wtoa(name, sizeof name, l->fieldName[i]);
        fprintf(f, "field %d %s\n", l->fieldType[i], name);
    }
    fprintf(f, "points %llu\n", (unsigned long long)l->count);
    for (uint64_t i = 0; i < l->count; i++)
    {
        fprintf(f, "%.17g %.17g %.17g", l->xyz[3 * i], l->xyz[3 * i + 1], l->xyz[3 * i + 2]);
        for (int j = 0; j < l->fields; j++)
            fprintf(f, " %.17g", l->values[i * l->fields + j]);
        fputc('\n', f);
    }
    if (l->tail)
    {
        fprintf(f, "values %llu\n", (unsigned long long)l->count);
        for (uint64_t i = 0; i < l->count; i++)
            fprintf(f, "%.17g\n", l->tail[i]);
    }
    return fclose(f) == 0;
}

Layer *OpenLayer(wchar *fileName)
{
    char path[4096], magic[4];
    Layer *l;
    FILE *f;
    wtoa(path, sizeof path, fileName);
    if ((l = readLayer(path)) != NULL || !(f = fopen(path, "rb")))
        return l;
    if (fread(magic, 1, 4, f) == 4 && !memcmp(magic, "SLYR", 4) && (l = newLayer()))
    {
        snprintf(l->path, sizeof l->path, "%s", path);
        l->levels = 1;
        l->grid = 1;
        l->store = ls_open(fileName);
    }
    fclose(f);
    return l;
}

void mou(Layer *l) { freeLayer(l); }

void GetLayerExtent(Layer *l, double *box)
{
    /* left, bottom, right, top, zMin, zMax */
    for (int i = 0; i < 6; i++)
        box[i] = 0;
    if (l->store)
    {
        double e[6];
        ls_extent(l->store, e);
        box[0] = e[0]; box[1] = e[1]; box[2] = e[3]; box[3] = e[4];
    }
    for (uint64_t i = 0; i < l->count; i++)
    {
        double *p = l->xyz + 3 * i;
        if (i == 0 || p[0] < box[0]) box[0] = p[0];
        if (i == 0 || p[1] < box[1]) box[1] = p[1];
        if (i == 0 || p[0] > box[2]) box[2] = p[0];
        if (i == 0 || p[1] > box[3]) box[3] = p[1];
        if (i == 0 || p[2] < box[4]) box[4] = p[2];
        if (i == 0 || p[2] > box[5]) box[5] = p[2];
    }
}

uint64_t CountObjects(Layer *l) { return l->count; }
int GetClass(Layer *l) { return !l ? 0 : isBridgeLayer(l) ? (l->grid ? SD_RASTER_ATTRIBUTE : SD_FEATURE) : ls_class((ls_layer *)l); }
int GetObjectsType(Layer *l) { (void)l; return 0; /* OT_Feature */ }
int GetGeometryType(Layer *l, int directory) { (void)directory; return l->grid ? OBJ_ATTRIBUTE_FLOAT : OBJ_POINTZATTR; }
uint32_t GetCountLevels(Layer *l, int directory) { (void)directory; return (uint32_t)l->levels; }
void *GetMapDirectory(Layer *l, int directory) { return directory == 0 ? (void *)l : NULL; }
int IsValidPyramid(void *directory) { return ((Layer *)directory)->levels > 1; }
Geo *GetCoordinateDescriptor(Layer *l) { resolveGeo(l->geo); return l->geo; }
Prj *GetProjectionDescriptor(Layer *l) { return l->prj; }

/* The file keeps what is assigned to the open layer; a null system clears it. */
void SetLayerCoorSys(Layer *l, Geo *g)
{
    free(l->geo);
    l->geo = g;
    if (!l->grid)
        writeLayer(l, l->path);
}

void SetLayerProjection(Layer *l, Prj *p)
{
    free(l->prj);
    l->prj = p;
    if (!l->grid)
        writeLayer(l, l->path);
}

/* SpatialDataEnum kinds: a feature layer, a raster. */
int lzu(int kind) { return kind == SD_FEATURE; }
int lzq(int kind) { return (kind & SD_RASTER) != 0; }

/* ---- pyramids ---- */

static uint64_t countOnLevel(uint64_t count, uint32_t level)
{
    for (uint32_t i = 0; i < level && count > 1; i++)
        count = (count + 3) / 4;
    return count;
}

static int pyramidLevels(uint64_t count)
{
    int levels = 1;
    for (; count > 1; levels++)
        count = (count + 3) / 4;
    return levels;
}

uint64_t GetCountObjectsOnJagge(Layer *l, uint32_t jagge) { return jagge < (uint32_t)l->levels ? countOnLevel(l->count, jagge) : 0; }

uint64_t GetPyramideSize(Layer *l)
{
    uint64_t size = 0;
    for (int level = 1; level < pyramidLevels(l->count); level++)
        size += countOnLevel(l->count, level) * 3 * sizeof(double);
    return size;
}

int BuildPyramide(Layer *l, double *progress, int8_t *terminate, void *description)
{
    describe(description, "Building pyramid");
    if (terminate && *terminate)
        return 0;
    l->levels = pyramidLevels(l->count);
    if (progress)
        *progress = 1.0;
    return writeLayer(l, l->path);
}

/* ---- objects, selections, tags, drawing and raster values (072's layers) ---- */

/* A grid's cell size; on a point layer the mean spacing of the level's points (the extent's area over them). */
double GetCellSizeOnJagge(Layer *l, uint32_t jagge)
{
    double box[6];
    uint64_t count = jagge < (uint32_t)l->levels ? countOnLevel(l->count, jagge) : 0;
    if (l->store)
        return l->store->cell;
    GetLayerExtent(l, box);
    return count ? sqrt((box[2] - box[0]) * (box[3] - box[1]) / (double)count) : 0.0;
}

/* Drawing parameters, selections and result lists come as GCHandles of managed objects, which the engine calls
   back into and this stand-in cannot: the level drawn is the full one, and nothing is drawn, selected, deleted,
   written or tagged (false: no result; the managed side gives null, an empty list, false or Guid.Empty). As nothing
   can be tagged, a layer has no tagged set. */
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } Guid;

uint32_t GetNumberJagge(Layer *l, void *drawParameters) { (void)l; (void)drawParameters; return 0; }
uint8_t GetObjectsForDraw(Layer *l, void *drawParameters, void *result, double *progress, uint8_t *terminate)
{
    (void)l; (void)drawParameters; (void)result; (void)progress; (void)terminate;
    return 0;
}
uint8_t GetObjects(Layer *l, void *selection, uint32_t jagge, uint64_t maxCount, uint8_t checkDeleted, void *result, double *progress, uint8_t *terminate)
{
    (void)l; (void)selection; (void)jagge; (void)maxCount; (void)checkDeleted; (void)result; (void)progress; (void)terminate;
    return 0;
}
uint8_t DeleteObjects(Layer *l, void *selection, uint8_t removePyramid, double *progress, uint8_t *terminate)
{
    (void)l; (void)selection; (void)removePyramid; (void)progress; (void)terminate;
    return 0;
}
uint8_t MakeNewFile(Layer *l, void *selection, wchar *fileName, double *progress, uint8_t *terminate)
{
    (void)l; (void)selection; (void)fileName; (void)progress; (void)terminate;
    return 0;
}
uint8_t TagObjects(Layer *l, void *selection, Guid tag, wchar *description) { (void)l; (void)selection; (void)tag; (void)description; return 0; }
uint8_t AppendTagObjects(Layer *l, Guid tag, void *selection) { (void)l; (void)tag; (void)selection; return 0; }
uint8_t GetAllTaggedObjectsIDList(Layer *l, void *result) { (void)l; (void)result; return 0; }
wchar *GetTaggedObjectsDescription(Layer *l, Guid tag) { (void)l; (void)tag; return NULL; }
uint8_t ChangeTaggedObjectsDescription(Layer *l, Guid tag, wchar *description) { (void)l; (void)tag; (void)description; return 0; }
uint8_t ExistTaggedObjects(Layer *l, Guid tag) { (void)l; (void)tag; return 0; }
uint8_t ResetTaggedObjects(Layer *l, Guid tag) { (void)l; (void)tag; return 0; }

/* A grid's value at a point: its cell's, or with interpolate the bilinear blend of the four cell centres around it
   (the cell's own where one of them has no data); none outside the grid or on a no-data cell. */
uint8_t GetRasterAttributeValue(Layer *l, double x, double y, uint8_t interpolate, double *value)
{
    ls_layer *g = l->store;
    float cells[4];
    double fx, fy;
    int col, row;
    if (!g)
        return 0;
    fx = (x - g->xll) / g->cell;
    fy = (g->yll + g->rows * g->cell - y) / g->cell;
    col = (int)floor(fx);
    row = (int)floor(fy);
    if (col < 0 || row < 0 || col >= g->cols || row >= g->rows || !ls_grid_block(g, col, row, 1, 1, cells, 1, 0) || cells[0] == g->nodata)
        return 0;
    *value = cells[0];
    if (interpolate)
    {
        int c0 = (int)floor(fx - 0.5), r0 = (int)floor(fy - 0.5);
        double tx = fx - 0.5 - c0, ty = fy - 0.5 - r0;
        c0 = c0 < 0 ? 0 : c0 > g->cols - 2 ? g->cols - 2 : c0;
        r0 = r0 < 0 ? 0 : r0 > g->rows - 2 ? g->rows - 2 : r0;
        tx = tx < 0 ? 0 : tx > 1 ? 1 : tx;
        ty = ty < 0 ? 0 : ty > 1 ? 1 : ty;
        if (g->cols > 1 && g->rows > 1 && ls_grid_block(g, c0, r0, 2, 2, cells, 2, 0)
            && cells[0] != g->nodata && cells[1] != g->nodata && cells[2] != g->nodata && cells[3] != g->nodata)
            *value = (cells[0] * (1 - tx) + cells[1] * tx) * (1 - ty) + (cells[2] * (1 - tx) + cells[3] * tx) * ty;
    }
    return 1;
}

/* ---- reprojection ---- */

typedef struct { double a, e2, k0, lon0, lat0, fe, fn, unit; } Tm;

static int sameEllipsoid(double a1, double rf1, double a2, double rf2) { return fabs(a1 - a2) < 1e-3 && fabs(rf1 - rf2) < 1e-6; }

/* Geographic WGS 84 is the one geographic system handled. */
static int isWgs84(const Geo *g) { return g && sameEllipsoid(g->a, g->rf, Wgs84A, Wgs84Rf) && g->unitAngle > 0; }

/* A transverse Mercator projection in UTM form on a geographic system of the table. */
static int tmOf(const Prj *p, Tm *tm)
{
    Geo *g;
    if (!p || p->type != 0 || p->count < 5 || p->params[2] != 0.9996 || p->params[3] != 500000.0 || p->params[1] != 0.0
        || (p->params[4] != 0.0 && p->params[4] != 10000000.0) || !(g = geoOfCode(p->geoIndex)))
        return 0;
    int known = g->a > 0;
    tm->a = g->a;
    tm->e2 = known ? (2.0 - 1.0 / g->rf) / g->rf : 0;
    free(g);
    tm->lon0 = p->params[0] * M_PI / 180.0;
    tm->lat0 = p->params[1] * M_PI / 180.0;
    tm->k0 = p->params[2];
    tm->fe = p->params[3];
    tm->fn = p->params[4];
    tm->unit = p->unit > 0 ? p->unit : 1.0;
    return known;
}

static double meridianArc(const Tm *t, double phi)
{
    double e2 = t->e2, e4 = e2 * e2, e6 = e4 * e2;
    return t->a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * phi - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * sin(2 * phi)
        + (15 * e4 / 256 + 45 * e6 / 1024) * sin(4 * phi) - (35 * e6 / 3072) * sin(6 * phi));
}

static void tmForward(const Tm *t, double lon, double lat, double *x, double *y)
{
    double ep2 = t->e2 / (1 - t->e2), s = sin(lat), c = cos(lat), tn = tan(lat);
    double n = t->a / sqrt(1 - t->e2 * s * s), T = tn * tn, C = ep2 * c * c, A = (lon - t->lon0) * c;
    double m = meridianArc(t, lat), m0 = meridianArc(t, t->lat0);
    *x = t->fe + t->k0 * n * (A + (1 - T + C) * pow(A, 3) / 6 + (5 - 18 * T + T * T + 72 * C - 58 * ep2) * pow(A, 5) / 120);
    *y = t->fn + t->k0 * (m - m0 + n * tn * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * pow(A, 4) / 24
        + (61 - 58 * T + T * T + 600 * C - 330 * ep2) * pow(A, 6) / 720));
}

static void tmInverse(const Tm *t, double x, double y, double *lon, double *lat)
{
    double e2 = t->e2, ep2 = e2 / (1 - e2), e4 = e2 * e2, e6 = e4 * e2;
    double m = meridianArc(t, t->lat0) + (y - t->fn) / t->k0;
    double mu = m / (t->a * (1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256));
    double e1 = (1 - sqrt(1 - e2)) / (1 + sqrt(1 - e2));
    double phi1 = mu + (3 * e1 / 2 - 27 * pow(e1, 3) / 32) * sin(2 * mu) + (21 * e1 * e1 / 16 - 55 * pow(e1, 4) / 32) * sin(4 * mu)
        + (151 * pow(e1, 3) / 96) * sin(6 * mu) + (1097 * pow(e1, 4) / 512) * sin(8 * mu);
    double s = sin(phi1), c = cos(phi1), tn = tan(phi1);
    double C1 = ep2 * c * c, T1 = tn * tn, n1 = t->a / sqrt(1 - e2 * s * s), r1 = t->a * (1 - e2) / pow(1 - e2 * s * s, 1.5);
    double d = (x - t->fe) / (n1 * t->k0);
    *lat = phi1 - (n1 * tn / r1) * (d * d / 2 - (5 + 3 * T1 + 10 * C1 - 4 * C1 * C1 - 9 * ep2) * pow(d, 4) / 24
        + (61 + 90 * T1 + 298 * C1 + 45 * T1 * T1 - 252 * ep2 - 3 * C1 * C1) * pow(d, 6) / 720);
    *lon = t->lon0 + (d - (1 + 2 * T1 + C1) * pow(d, 3) / 6 + (5 - 2 * C1 + 28 * T1 - 3 * C1 * C1 + 8 * ep2 + 24 * T1 * T1) * pow(d, 5) / 120) / c;
}

/* One side of a conversion: geographic WGS 84 (angles in its unit) or a UTM projection (lengths in its unit). */
typedef struct { int projected; double unitAngle; Tm tm; } Side;

static int sideOf(const Geo *g, const Prj *p, Side *side)
{
    memset(side, 0, sizeof *side);
    if (p)
        return side->projected = tmOf(p, &side->tm);
    if (!isWgs84(g))
        return 0;
    side->unitAngle = g->unitAngle;
    return 1;
}

static int sidesMatch(const Side *from, const Side *to)
{
    double a1 = from->projected ? from->tm.a : Wgs84A, a2 = to->projected ? to->tm.a : Wgs84A;
    double e1 = from->projected ? from->tm.e2 : (2.0 - 1.0 / Wgs84Rf) / Wgs84Rf, e2 = to->projected ? to->tm.e2 : (2.0 - 1.0 / Wgs84Rf) / Wgs84Rf;
    return fabs(a1 - a2) < 1e-3 && fabs(e1 - e2) < 1e-12;
}

static int reprojectable(Layer *l, Geo *g, Prj *p, Side *from, Side *to)
{
    resolveGeo(g);
    resolvePrj(p);
    resolveGeo(l->geo);
    return l && sideOf(l->geo, l->prj, from) && sideOf(g, p, to) && sidesMatch(from, to);
}

int CanReproject(Layer *l, Geo *g, Prj *p)
{
    Side from, to;
    if (!g && !p)
        return 1;
    return reprojectable(l, g, p, &from, &to);
}

uint64_t GetReprojectedSize(Layer *l, Geo *g, Prj *p)
{
    Side from, to;
    return (g || p) && !reprojectable(l, g, p, &from, &to) ? 0 : l->count * 3 * sizeof(double);
}

/* One point from one side to the other. */
static void convertPoint(const Side *from, const Side *to, const double *s, double *d)
{
    double lon, lat;
    if (from->projected)
        tmInverse(&from->tm, s[0] * from->tm.unit, s[1] * from->tm.unit, &lon, &lat);
    else
    {
        lon = s[0] * from->unitAngle;
        lat = s[1] * from->unitAngle;
    }
    if (to->projected)
    {
        tmForward(&to->tm, lon, lat, &d[0], &d[1]);
        d[0] /= to->tm.unit;
        d[1] /= to->tm.unit;
    }
    else
    {
        d[0] = lon / to->unitAngle;
        d[1] = lat / to->unitAngle;
    }
    d[2] = s[2];
}

Layer *reprojectLayer(Layer *l, wchar *newName, Geo *g, Prj *p, int transformType, double *progress, int8_t *terminate, void *description)
{
    Side from, to;
    Layer *out;
    (void)transformType;
    describe(description, "Reprojection");
    out = l && reprojectable(l, g, p, &from, &to) ? newLayer() : NULL;
    if (!out || !(out->xyz = malloc((l->count ? l->count : 1) * 3 * sizeof(double)))
        || !(out->values = calloc((l->count ? l->count : 1) * (l->fields ? l->fields : 1), sizeof(double))))
    {
        freeLayer(out);
        release_geoCoorSys(g);
        release_prjCoorSys(p);
        return NULL;
    }
    out->levels = 1;
    out->count = out->capacity = l->count;
    out->geo = p ? NULL : g;
    out->prj = p;
    if (p)
        release_geoCoorSys(g);
    out->fields = l->fields;
    memcpy(out->fieldType, l->fieldType, sizeof l->fieldType);
    memcpy(out->fieldName, l->fieldName, sizeof l->fieldName);
    memcpy(out->values, l->values, l->count * l->fields * sizeof(double));
    if (l->tail && (out->tail = malloc((l->count ? l->count : 1) * sizeof(double))))
        memcpy(out->tail, l->tail, l->count * sizeof(double));
    wtoa(out->path, sizeof out->path, newName);
    for (uint64_t i = 0; i < l->count; i++)
    {
        if (terminate && *terminate)
        {
            freeLayer(out);
            return NULL;
        }
        convertPoint(&from, &to, l->xyz + 3 * i, out->xyz + 3 * i);
        if (progress)
            *progress = (double)(i + 1) / (double)l->count;
    }
    if (!writeLayer(out, out->path))
    {
        freeLayer(out);
        return NULL;
    }
    return out;
}

/* ---- ISD conversion (129's IsdConverter) ---- */

void *Create(void *description) { return ConstructNativeDescription(description); }
void _set_sbh_threshold(uint64_t size) { (void)size; }

/* Storage parameters: taken and kept aside; the plain file stores values as they are. */
typedef struct { int pack; double step1, step2; } Storage;
static Storage *storage(int pack, double step1, double step2)
{
    Storage *s = calloc(1, sizeof(Storage));
    if (s) { s->pack = pack; s->step1 = step1; s->step2 = step2; }
    return s;
}
Storage *NewXYDoubleStorageParameters(int8_t pack) { return storage(pack, 0, 0); }
Storage *NewXYFloatStorageParameters(int8_t pack) { return storage(pack, 0, 0); }
Storage *NewXYIntegerStorageParameters(int8_t pack, double xStep, double yStep) { return storage(pack, xStep, yStep); }
Storage *NewAttributeOriginalStorageParameters(int8_t pack) { return storage(pack, 0, 0); }
Storage *NewAttributeFloatStorageParameters(int8_t pack) { return storage(pack, 0, 0); }
Storage *NewAttributeIntegerStorageParameters(int8_t pack, double min, double step) { return storage(pack, min, step); }
Storage *NewAttributePrincipalValueStorageParameters(int8_t pack) { return storage(pack, 0, 0); }
Storage *NewAttributeBitsetStorageParameters(int8_t pack) { return storage(pack, 0, 0); }
Storage *NewAttributeDictionaryStorageParameters(int8_t pack) { return storage(pack, 0, 0); }
void AddAttributeDictionaryString(Storage *s, wchar *word) { (void)s; (void)word; }

/* No target system, no source system to start from, or the same system on both sides (names aside): the points are
   kept as read. A pair of systems this stand-in cannot compute gives a reprojector that refuses every point. */
typedef struct { int identity, refused; Side from, to; } Reprojector;

static int sameGeo(const Geo *a, const Geo *b)
{
    return a == b || (a && b && a->type == b->type && a->a == b->a && a->rf == b->rf && a->primeMeridian == b->primeMeridian
        && a->unitAngle == b->unitAngle && !memcmp(a->shift, b->shift, sizeof a->shift));
}

static int samePrj(const Prj *a, const Prj *b)
{
    return a == b || (a && b && a->type == b->type && a->geoIndex == b->geoIndex && a->unit == b->unit && a->count == b->count
        && !memcmp(a->params, b->params, a->count * sizeof(double)));
}

Reprojector *IsdConverter_CreateReprojector(Geo *sourceGeo, Prj *sourcePrj, Geo *geo, Prj *prj)
{
    Reprojector *r = calloc(1, sizeof(Reprojector));
    if (!r)
        return NULL;
    resolveGeo(sourceGeo);
    resolvePrj(sourcePrj);
    resolveGeo(geo);
    resolvePrj(prj);
    if ((!geo && !prj) || (!sourceGeo && !sourcePrj) || (sameGeo(sourceGeo, geo) && samePrj(sourcePrj, prj)))
        r->identity = 1;
    else
        r->refused = !sideOf(sourceGeo, sourcePrj, &r->from) || !sideOf(geo, prj, &r->to) || !sidesMatch(&r->from, &r->to);
    return r;
}

void IsdConverter_ReleaseReprojector(Reprojector *r) { free(r); }

static Geo *copyGeo(const Geo *g) { Geo *c = g ? malloc(sizeof(Geo)) : NULL; if (c) *c = *g; return c; }
static Prj *copyPrj(const Prj *p) { Prj *c = p ? malloc(sizeof(Prj)) : NULL; if (c) *c = *p; return c; }

/* A new point layer, or a float raster (a grid of the layer store, sized by IsdConverter_SetRasterSize); the file is
   written when the layer is closed. Other kinds are not kept by this stand-in: no layer. */
Layer *IsdConverter_CreateLayer(wchar *path, int dataType, Geo *geo, Prj *prj, int8_t buildPyramid)
{
    Layer *l;
    FILE *f;
    if ((dataType != OBJ_POINTZATTR && dataType != OBJ_ATTRIBUTE_FLOAT) || !(l = newLayer()))
        return NULL;
    if (dataType == OBJ_ATTRIBUTE_FLOAT && !(l->store = ls_new(LS_GRID, path)))
    {
        freeLayer(l);
        return NULL;
    }
    l->grid = l->store != NULL;
    wtoa(l->path, sizeof l->path, path);
    if (!(f = fopen(l->path, "w")))
    {
        freeLayer(l);
        return NULL;
    }
    fclose(f);
    resolveGeo(geo);
    resolvePrj(prj);
    l->geo = copyGeo(geo);
    l->prj = copyPrj(prj);
    l->levels = buildPyramid ? -1 : 1;
    l->created = 1;
    return l;
}

Layer *IsdConverter_OpenLayer(wchar *path) { return OpenLayer(path); }

void IsdConverter_CloseLayer(Layer *l)
{
    if (!l)
        return;
    if (l->created && l->store)
        ls_save(l->store);
    else if (l->created)
    {
        if (l->levels < 1)
            l->levels = pyramidLevels(l->count);
        writeLayer(l, l->path);
    }
    freeLayer(l);
}

void IsdConverter_SetPointZAttrStorage(Layer *l, Storage *xy, Storage *z, int packerType, int8_t indexing, int8_t indexingByZ)
{
    (void)l; (void)xy; (void)z; (void)packerType; (void)indexing; (void)indexingByZ;
}

void IsdConverter_AddPointZAttrField(Layer *l, wchar *name, int type, Storage *storage, int8_t indexing)
{
    (void)storage; (void)indexing;
    if (l->fields == MAX_FIELDS || l->count > 0)
        return;
    l->fieldType[l->fields] = type;
    wcopy(l->fieldName[l->fields++], name);
}

/* A value in its 8-byte slot, by the field's type (SystemNet.TypesEnum); strings are not kept. */
static double slotValue(int type, const uint8_t *slot)
{
    switch (type)
    {
    case 1: case 8: return *slot;
    case 2: return *(const int32_t *)slot;
    case 3: return *(const int16_t *)slot;
    case 4: return *(const double *)slot;
    case 6: return *(const float *)slot;
    case 7: case 9: return (double)*(const int64_t *)slot;
    default: return 0;
    }
}

int IsdConverter_AddPointZAttr(Layer *l, Reprojector *r, double x, double y, double z, uint8_t *values)
{
    double source[3] = { x, y, z };
    if (r && r->refused)
        return 0;
    if (l->count == l->capacity)
    {
        uint64_t capacity = l->capacity ? 2 * l->capacity : 64;
        double *xyz = realloc(l->xyz, capacity * 3 * sizeof(double));
        double *v;
        if (!xyz)
            return 0;
        l->xyz = xyz;
        if (!(v = realloc(l->values, capacity * (l->fields ? l->fields : 1) * sizeof(double))))
            return 0;
        l->values = v;
        l->capacity = capacity;
    }
    if (r && !r->identity)
        convertPoint(&r->from, &r->to, source, l->xyz + 3 * l->count);
    else
        memcpy(l->xyz + 3 * l->count, source, sizeof source);
    for (int i = 0; i < l->fields; i++)
        l->values[l->count * l->fields + i] = slotValue(l->fieldType[i], values + 8 * i);
    l->count++;
    return 1;
}

/* ---- ISD import of a float raster into a grid of the layer store ---- */

/* box: left, bottom, right, top (none: the grid lies at 0, 0 with cells of 1) */
void IsdConverter_SetRasterSize(Layer *l, uint32_t width, uint32_t height, double noValue, double *box)
{
    double cell = box && box[2] > box[0] && width > 0 ? (box[2] - box[0]) / width : 1.0;
    if (l->grid)
        ls_set_grid(l->store, (int)width, (int)height, box ? box[0] : 0.0, box ? box[1] : 0.0, cell, (float)noValue);
}

/* The next count cells, in rows or columns as IsdConverter_GetRasterData gives them: a block goes on where the last
   one ended. */
uint8_t IsdConverter_AddRasterData(Layer *l, Reprojector *r, double *values, uint32_t count, int storage, int rowOrientation, int columnOrientation)
{
    ls_layer *g = l->store;
    if (!l->grid || !g->values || (r && !r->identity) || l->cells + count > (uint64_t)g->cols * g->rows)
        return 0;
    for (uint32_t i = 0; i < count; i++, l->cells++)
    {
        int byRow = storage == 0, length = byRow ? g->cols : g->rows;
        int k = (int)(l->cells / length), c = (int)(l->cells % length);
        int row = byRow ? k : c, col = byRow ? c : k;
        g->values[(size_t)(rowOrientation == 0 ? row : g->rows - 1 - row) * g->cols + (columnOrientation == 1 ? col : g->cols - 1 - col)] = (float)values[i];
    }
    return 1;
}

/* The bytes a raster of width by height cells takes in a grid of the layer store (its cells kept as floats). */
uint64_t lzi(int type, uint32_t width, uint32_t height)
{
    (void)type;
    return LS_GRID_HEADER + (uint64_t)width * height * sizeof(float);
}

/* ---- ISD export of attributed points ---- */

/* A point as the reprojector gives it (as kept where it is the identity; false where it refuses). */
static int exportedPoint(Layer *l, Reprojector *r, uint64_t index, double *location)
{
    if (index >= l->count || (r && r->refused))
        return 0;
    if (r && !r->identity)
        convertPoint(&r->from, &r->to, l->xyz + 3 * index, location);
    else
        memcpy(location, l->xyz + 3 * index, 3 * sizeof(double));
    return 1;
}

/* left, bottom, right, top, Z min, Z max, in the target's coordinates (a grid's: as it lies, Z its values' range) */
void IsdConverter_GetLayerExtent(Layer *l, Reprojector *r, double *box)
{
    double p[3];
    memset(box, 0, 6 * sizeof(double));
    if (l->store)
    {
        ls_layer *g = l->store;
        GetLayerExtent(l, box);
        for (size_t i = 0, first = 1; i < (size_t)g->cols * g->rows; i++)
            if (g->values[i] != g->nodata)
            {
                if (first || g->values[i] < box[4]) box[4] = g->values[i];
                if (first || g->values[i] > box[5]) box[5] = g->values[i];
                first = 0;
            }
        return;
    }
    for (uint64_t i = 0; exportedPoint(l, r, i, p); i++)
    {
        if (i == 0 || p[0] < box[0]) box[0] = p[0];
        if (i == 0 || p[1] < box[1]) box[1] = p[1];
        if (i == 0 || p[0] > box[2]) box[2] = p[0];
        if (i == 0 || p[1] > box[3]) box[3] = p[1];
        if (i == 0 || p[2] < box[4]) box[4] = p[2];
        if (i == 0 || p[2] > box[5]) box[5] = p[2];
    }
}

int IsdConverter_CountFields(Layer *l) { return l->fields; }
wchar *IsdConverter_GetFieldName(Layer *l, int field) { return field >= 0 && field < l->fields ? l->fieldName[field] : emptyText; }
int IsdConverter_GetFieldType(Layer *l, int field) { return field >= 0 && field < l->fields ? l->fieldType[field] : 0; }

/* The point and its values, each in its 8-byte slot by the field's type (the reverse of slotValue). */
uint8_t IsdConverter_GetPointZAttr(Layer *l, Reprojector *r, uint64_t index, double *location, uint8_t *values)
{
    if (!exportedPoint(l, r, index, location))
        return 0;
    for (int i = 0; i < l->fields; i++)
    {
        double v = l->values[index * l->fields + i];
        uint8_t *slot = values + 8 * i;
        memset(slot, 0, 8);
        switch (l->fieldType[i])
        {
        case 1: case 8: *slot = (uint8_t)v; break;
        case 2: *(int32_t *)slot = (int32_t)v; break;
        case 3: *(int16_t *)slot = (int16_t)v; break;
        case 4: *(double *)slot = v; break;
        case 6: *(float *)slot = (float)v; break;
        case 7: case 9: *(int64_t *)slot = (int64_t)v; break;
        default: break;
        }
    }
    return 1;
}

/* ---- ISD export of a grid of the layer store (as it lies: a grid is not reprojected) ---- */

void IsdConverter_GetRasterSize(Layer *l, uint32_t *width, uint32_t *height, double *noValue)
{
    *width = l->store ? (uint32_t)l->store->cols : 0;
    *height = l->store ? (uint32_t)l->store->rows : 0;
    *noValue = l->store ? l->store->nodata : 0.0;
}

/* One line: a row (storage 0) or a column (1); rows run from high to low Y (orientation 0) or low to high (1),
   columns from high to low X (0) or low to high (1). */
uint8_t IsdConverter_GetRasterData(Layer *l, Reprojector *r, uint32_t line, double *values, uint32_t count, int storage, int rowOrientation, int columnOrientation)
{
    ls_layer *g = l->store;
    float cell;
    int byRow = storage == 0;
    if (!g || (r && !r->identity) || count != (uint32_t)(byRow ? g->cols : g->rows) || line >= (uint32_t)(byRow ? g->rows : g->cols))
        return 0;
    for (uint32_t i = 0; i < count; i++)
    {
        uint32_t k = byRow ? line : i, c = byRow ? i : line;
        int row = rowOrientation == 0 ? (int)k : g->rows - 1 - (int)k;
        int col = columnOrientation == 1 ? (int)c : g->cols - 1 - (int)c;
        if (!ls_grid_block(g, col, row, 1, 1, &cell, 1, 0))
            return 0;
        values[i] = cell;
    }
    return 1;
}
