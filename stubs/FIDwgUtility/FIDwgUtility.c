/* Stand-in for the lost native half of 025 (FIDwgUtil over the drawing database): the functions the
   modeller's jobs call. The drawing database itself is an engine that is not here: no drawing is open,
   so closing the current one, undo recording and the shutdown check have nothing to do, the new
   blocks and references get fresh handles that the callers keep and pass back, the dimensions erased
   are recorded, the drawing's dimension style (its precision) is kept here, and a drawing file's
   preview image, which the database reads, is not found. */
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <unistd.h>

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

/* the drawing's dimension style: no drawing is open, so it starts as a new drawing's standard one,
   4 decimal places for lengths (DIMDEC), none for angles (DIMADEC) */
static int dimdec = 4, dimadec = 0;

/* GetStylePrecision */
int vn(int angular)
{
    return angular ? dimadec : dimdec;
}

/* the style's precision, as the modeller's dimension settings (CADDimensions) set it */
void SetStylePrecision(int precision, int angular)
{
    if (angular)
        dimadec = precision;
    else
        dimdec = precision;
}

/* GetCurrentDwgVersion (uv) and GetCurrentMaintenanceVersion (vs): no drawing library is here to
   give its version */
int uv(void)
{
    return 0;
}

int vs(void)
{
    return 0;
}

/* GetCurrentVersionNumber (uw): as uv and vs, no drawing library is here to give it */
int uw(void)
{
    return 0;
}

/* SetDimensionUnitByLinearScale (vy): no drawing is open, so no dimension style to set */
void vy(double dimlfac)
{
}

/* GetFileVersion: the modeller's versions and document id are kept in the drawing's database, which
   is not read here: they are left as the caller set them (no modeller document found) */
void GetFileVersion(const uint16_t *fileName, int *fileVersion, int *fileMaintenanceVersion, int *formatVersion,
                    int *formatMaintenanceVersion, void *fileGuid)
{
}

/* GetCurrentDocumentVersion: no open modeller document of that id is known here */
void GetCurrentDocumentVersion(int *docVersion, int *docMaintenanceVersion, const uint8_t fileGuid[16])
{
}

/* IsLockedByOtherApps: whether another process holds a lock on the file (UTF-16 name) */
int un(const uint16_t *fileName)
{
    char path[4096];
    size_t n = 0;
    struct flock lock = { 0 };
    int fd, locked;

    for (; *fileName && n + 4 < sizeof path; fileName++) {
        unsigned c = *fileName == '\\' ? '/' : *fileName;
        if (c < 0x80) path[n++] = (char)c;
        else if (c < 0x800) { path[n++] = (char)(0xC0 | c >> 6); path[n++] = (char)(0x80 | (c & 0x3F)); }
        else { path[n++] = (char)(0xE0 | c >> 12); path[n++] = (char)(0x80 | (c >> 6 & 0x3F)); path[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    path[n] = '\0';
    fd = open(path, O_RDONLY);
    if (fd < 0)
        return 0;
    lock.l_type = F_WRLCK;
    lock.l_whence = SEEK_SET;
    locked = fcntl(fd, F_GETLK, &lock) == 0 && lock.l_type != F_UNLCK;
    close(fd);
    return locked;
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

/* RemoveDimension: erases a dimension of the drawing (its handle is one 024's stand-in gave; 0 names
   none): it is erased once, after which its handle names nothing */
static uint64_t *erased;
static size_t erased_count;

unsigned char RemoveDimension(uint64_t dimensionHandle)
{
    size_t i;

    if (dimensionHandle == 0)
        return 0;
    for (i = 0; i < erased_count; i++)
        if (erased[i] == dimensionHandle)
            return 0;
    erased = realloc(erased, (erased_count + 1) * sizeof *erased);
    erased[erased_count++] = dimensionHandle;
    return 1;
}

/* GetThumbnail: the drawing database that reads a file's preview image is not here: none */
void *GetThumbnail(const uint16_t *fileName)
{
    return NULL;
}
