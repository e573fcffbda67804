/* Stand-in for Windows' kernel32.dll under Mono: LoadLibrary and GetProcAddress, as 005's convex hull
   helper loads its native library, done with the dynamic loader (dlopen, dlsym). A Windows path's
   backslashes are taken as folder separators. As on Windows, a library that cannot be loaded gives
   NULL, and so does a missing export. */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *path)
{
    char *copy;
    char *c;
    void *module;

    if (path == NULL)
        return NULL;
    copy = strdup(path);
    if (copy == NULL)
        return NULL;
    for (c = copy; *c; c++)
    {
        if (*c == '\\')
            *c = '/';
    }
    module = dlopen(copy, RTLD_NOW);
    free(copy);
    return module;
}

void *GetProcAddress(void *module, const char *name)
{
    if (module == NULL || name == NULL)
        return NULL;
    return dlsym(module, name);
}
