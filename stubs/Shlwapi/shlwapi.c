/* Stand-in for Windows' shlwapi.dll under Mono: the three path functions AceCopyDesign calls,
   as the ANSI entry points Mono binds for CharSet.Auto off Windows (UTF-8 strings).
   Windows rules on backslash paths; a forward slash, as Mono's Path gives them, counts as a
   backslash, and results are written with backslashes. */
#include <string.h>
#include <ctype.h>

#define MAX_PATH 260
#define FILE_ATTRIBUTE_DIRECTORY 0x10

/* copies at most MAX_PATH - 1 characters, turning '/' into '\' */
static void copy_path(char *dst, const char *src)
{
    size_t i = 0;
    for (; src[i] && i < MAX_PATH - 1; i++)
        dst[i] = src[i] == '/' ? '\\' : src[i];
    dst[i] = '\0';
}

/* length of the root: "C:\", "C:", "\\server\share\" or "\" */
static size_t root_len(const char *p)
{
    const char *s;
    if (p[0] && p[1] == ':')
        return p[2] == '\\' ? 3 : 2;
    if (p[0] == '\\' && p[1] == '\\')
    {
        s = strchr(p + 2, '\\');
        s = s ? strchr(s + 1, '\\') : NULL;
        return s ? (size_t)(s - p) + 1 : strlen(p);
    }
    return p[0] == '\\' ? 1 : 0;
}

/* drops "." and resolves ".." components, never above the root */
static void canonicalize(char *dst, const char *src)
{
    size_t root = root_len(src), n = root, len;
    const char *p = src + root;
    memcpy(dst, src, root);
    while (*p)
    {
        len = strcspn(p, "\\");
        if ((len == 1 && p[0] == '.') || (len == 2 && p[0] == '.' && p[1] == '.'))
        {
            if (len == 2 && n > root)
            {
                if (dst[n - 1] == '\\') n--;
                while (n > root && dst[n - 1] != '\\') n--;
            }
            if (!p[len] && n > root && dst[n - 1] == '\\') n--;
        }
        else
        {
            if (p[len]) len++;
            memcpy(dst + n, p, len);
            n += len;
            p += len;
            continue;
        }
        p += p[len] ? len + 1 : len;
    }
    dst[n] = '\0';
}

int PathIsRelativeA(const char *path)
{
    if (!path || !*path) return 1;
    return !(path[0] == '\\' || path[0] == '/' || path[1] == ':');
}

char *PathCombineA(char *dest, const char *dir, const char *file)
{
    char tmp[2 * MAX_PATH + 1], f[MAX_PATH], out[2 * MAX_PATH + 1];
    size_t n;
    if (!dest) return NULL;
    *dest = '\0';
    if (!dir && !file) return NULL;
    if (!file || !*file || !dir)
        copy_path(tmp, dir ? dir : file);
    else
    {
        copy_path(tmp, dir);
        copy_path(f, file);
        if (f[1] == ':' || (f[0] == '\\' && f[1] == '\\'))
            strcpy(tmp, f);                    /* fully qualified: the file alone */
        else if (f[0] == '\\')
        {
            n = root_len(tmp);                 /* rooted: onto the folder's drive */
            if (n && tmp[n - 1] == '\\') n--;
            strcpy(tmp + n, f);
        }
        else
        {
            n = strlen(tmp);
            if (n && tmp[n - 1] != '\\') tmp[n++] = '\\';
            strcpy(tmp + n, f);
        }
    }
    canonicalize(out, tmp);
    if (strlen(out) >= MAX_PATH) return NULL;
    return strcpy(dest, out);
}

/* cuts the last component, keeping the root */
static void remove_file_spec(char *path)
{
    char *spec = path;
    if (*path == '\\') spec = ++path;
    if (*path == '\\') spec = ++path;
    for (; *path; path++)
    {
        if (*path == '\\') spec = path;
        else if (*path == ':')
        {
            if (path[1] == '\\') path++;
            spec = path + 1;
        }
    }
    *spec = '\0';
}

/* length of the leading folders both paths share, case-insensitive; 0 for none */
static size_t common_prefix(const char *a, const char *b)
{
    size_t i = 0, len = 0;
    int unc = a[0] == '\\' && a[1] == '\\';
    if (unc != (b[0] == '\\' && b[1] == '\\')) return 0;
    if (unc) i = 2;
    for (;; i++)
    {
        if ((!a[i] || a[i] == '\\') && (!b[i] || b[i] == '\\')) len = i;
        if (!a[i] || tolower((unsigned char)a[i]) != tolower((unsigned char)b[i])) break;
    }
    return len == 2 && a[2] && b[2] ? 3 : len;  /* "C:" takes its backslash */
}

int PathRelativePathToA(char *path, const char *from, unsigned int attrFrom,
                        const char *to, unsigned int attrTo)
{
    char f[MAX_PATH], t[MAX_PATH], tdir[MAX_PATH], out[3 * MAX_PATH];
    const char *p;
    size_t len;
    if (!path || !from || !to) return 0;
    *path = '\0';
    copy_path(f, from);
    copy_path(t, to);
    strcpy(tdir, t);
    if (!(attrFrom & FILE_ATTRIBUTE_DIRECTORY)) remove_file_spec(f);
    if (!(attrTo & FILE_ATTRIBUTE_DIRECTORY)) remove_file_spec(tdir);
    if (!(len = common_prefix(f, tdir))) return 0;

    /* one ".." for each folder of 'from' below the shared part */
    out[0] = '\0';
    p = f + len;
    if (!*p) strcpy(out, ".");
    if (*p == '\\') p++;
    while (*p)
    {
        p = strchr(p, '\\');
        p = p ? p + 1 + (p[1] == '\\') : f + strlen(f);
        strcat(out, *p ? "..\\" : "..");
    }
    /* then the rest of 'to' */
    p = t + len;
    if (*p)
    {
        if (*p != '\\') p--;
        strcat(out, p);
    }
    if (strlen(out) >= MAX_PATH) return 0;
    strcpy(path, out);
    return 1;
}
