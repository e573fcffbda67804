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
