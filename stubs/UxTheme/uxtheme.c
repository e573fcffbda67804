/* Stand-in for Windows' uxtheme.dll under Mono: SetWindowTheme, as 149's list and tree views call it to take the
   explorer look. Mono draws its controls itself and has no theme classes to switch, so there is nothing to apply:
   the call leaves the window as it is and returns S_OK (0), as Windows does when the window takes the theme. */
#include <stdint.h>

int SetWindowTheme(intptr_t hWnd, const uint16_t *pszSubAppName, const uint16_t *pszSubIdList)
{
    (void)hWnd; (void)pszSubAppName; (void)pszSubIdList;
    return 0;
}
