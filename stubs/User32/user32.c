/* Stand-in for Windows' user32.dll under Mono: SendMessage, as the wizard's list view header calls it,
   and SetForegroundWindow.
   Mono's windows are not native Windows controls, so no window here handles the header messages:
   like a message to a window that does not take it, the call does nothing and returns 0. */
#include <stdint.h>

intptr_t SendMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

/* SetForegroundWindow, as 097's sync dialog calls it: Mono's windows are not native Windows windows, so
   no window is brought forward here and, as Windows does when it cannot, the call returns 0. */
int SetForegroundWindow(intptr_t hWnd)
{
    (void)hWnd;
    return 0;
}

/* LoadCursorFromFile, as 051's AnimatedCursor calls it with a Windows path (backslashes) to an animated
   (.ani, RIFF "ACON") or static (.cur) cursor file. Mono draws no native cursors, so the handle is the
   file's path kept for the caller; as Windows does, a file that is missing or not a cursor gives 0. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

intptr_t LoadCursorFromFile(const char *fileName)
{
    char *path, *p;
    FILE *f;
    unsigned char head[12];
    size_t n;
    int ani, cur;

    if (fileName == NULL)
        return 0;
    path = strdup(fileName);
    for (p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    f = fopen(path, "rb");
    if (f == NULL)
    {
        free(path);
        return 0;
    }
    n = fread(head, 1, sizeof head, f);
    fclose(f);
    ani = n == 12 && memcmp(head, "RIFF", 4) == 0 && memcmp(head + 8, "ACON", 4) == 0;
    cur = n >= 4 && head[0] == 0 && head[1] == 0 && head[2] == 2 && head[3] == 0;
    if (!ani && !cur)
    {
        free(path);
        return 0;
    }
    return (intptr_t)path;
}
