/* Stand-in for the lost native half of 025 (FIDwgUtil over the drawing database): the functions the
   modeller's jobs call. The drawing database itself is an engine that is not here: no drawing is open,
   so closing the current one, undo recording and the shutdown check have nothing to do, the new
   blocks and references get fresh handles that the callers keep and pass back, the dimensions erased
   are recorded, and the drawing's dimension style (its precision) is kept here. A drawing file's
   preview image is read from the file itself. */
#include <dlfcn.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* a UTF-16 file name as a path (backslashes as slashes) */
static void to_path(const uint16_t *fileName, char *path, size_t size)
{
    size_t n = 0;

    for (; *fileName && n + 4 < size; fileName++) {
        unsigned c = *fileName == '\\' ? '/' : *fileName;
        if (c < 0x80) path[n++] = (char)c;
        else if (c < 0x800) { path[n++] = (char)(0xC0 | c >> 6); path[n++] = (char)(0x80 | (c & 0x3F)); }
        else { path[n++] = (char)(0xE0 | c >> 12); path[n++] = (char)(0x80 | (c >> 6 & 0x3F)); path[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    path[n] = '\0';
}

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
    struct flock lock = { 0 };
    int fd, locked;

    to_path(fileName, path, sizeof path);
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

static uint32_t le32(const unsigned char *p)
{
    return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24;
}

/* GetThumbnail: the preview image a drawing file (R13 and later) keeps: the image seeker at 0x0D
   points to the preview's sentinel, its size, the count of images, then each image's code (2 a
   device-independent bitmap, 6 a PNG), start and size. The bitmap is handed back as a bitmap of the
   system's image library, which under Mono is libgdiplus (its bitmap is what Image.FromHbitmap
   reads); NULL when the file has no preview or is no drawing. */
void *GetThumbnail(const uint16_t *fileName)
{
    static const unsigned char sentinel[16] = { 0x1F, 0x25, 0x6D, 0x07, 0xD4, 0x36, 0x28, 0x28,
                                                0x9D, 0x57, 0xCA, 0x3F, 0x9D, 0x44, 0x10, 0x2B };
    typedef int (*Startup)(uintptr_t *, const void *, void *);
    typedef int (*FromFile)(const uint16_t *, void **);
    char path[4096], temp[] = "/tmp/dwgpreviewXXXXXX";
    unsigned char head[0x11], block[21], entry[9], file[14] = { 'B', 'M' };
    unsigned char *image = NULL;
    uint32_t start = 0, size = 0, offset;
    uint16_t wide[sizeof temp];
    struct { uint32_t version; void *callback; int suppressThread, suppressCodecs; } input = { 1 };
    uintptr_t token;
    void *gdiplus, *bitmap = NULL;
    int code = 0, count, i, fd;
    FILE *f;

    to_path(fileName, path, sizeof path);
    f = fopen(path, "rb");
    if (f == NULL)
        return NULL;
    if (fread(head, 1, sizeof head, f) == sizeof head && memcmp(head, "AC10", 4) == 0
        && fseek(f, le32(head + 0x0D), SEEK_SET) == 0 && fread(block, 1, sizeof block, f) == sizeof block
        && memcmp(block, sentinel, 16) == 0) {
        for (count = block[20], i = 0; i < count && fread(entry, 1, sizeof entry, f) == sizeof entry; i++)
            if (entry[0] == 2 || entry[0] == 6) {
                code = entry[0];
                start = le32(entry + 1);
                size = le32(entry + 5);
            }
        if (code && size > 40 && size < 64 << 20 && (image = malloc(size)) != NULL
            && (fseek(f, start, SEEK_SET) != 0 || fread(image, 1, size, f) != size)) {
            free(image);
            image = NULL;
        }
    }
    fclose(f);
    if (image == NULL)
        return NULL;

    /* the image as a file the library reads: a bitmap gets its file header (the pixels follow the
       bitmap header and its colour table) */
    fd = mkstemp(temp);
    if (fd >= 0) {
        if (code == 2) {
            uint32_t colours = le32(image + 32), bits = image[14] | image[15] << 8;
            if (colours == 0 && bits <= 8)
                colours = 1u << bits;
            offset = 14 + le32(image) + 4 * colours;
            for (i = 0; i < 4; i++) {
                file[2 + i] = (unsigned char)((14 + size) >> 8 * i);
                file[10 + i] = (unsigned char)(offset >> 8 * i);
            }
            write(fd, file, sizeof file);
        }
        write(fd, image, size);
        close(fd);
        gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
        if (gdiplus != NULL) {
            Startup startup = (Startup)dlsym(gdiplus, "GdiplusStartup");
            FromFile fromFile = (FromFile)dlsym(gdiplus, "GdipCreateBitmapFromFile");
            for (i = 0; temp[i]; i++)
                wide[i] = (uint16_t)temp[i];
            wide[i] = 0;
            if (startup == NULL || fromFile == NULL || startup(&token, &input, NULL) != 0 || fromFile(wide, &bitmap) != 0)
                bitmap = NULL;
        }
        unlink(temp);
    }
    free(image);
    return bitmap;
}
