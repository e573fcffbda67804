using System;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;

/// <summary>
/// The module's global functions: the host application's and main frame's proxies (the one native
/// application of the process and its main frame), and the calls into the native host (the module's
/// native half, not in the checkout) and into Windows.
/// </summary>
internal static unsafe class NativeHost
{
    internal const string NativeModule = "Autodesk.Catalyst.UI.Hosts.Objects.Standard.dll";

    private static StandardHostApplicationProxy sApplicationProxy;
    private static StandardHostMainFrameProxy sMainFrameProxy;

    internal static StandardHostApplicationProxy GetHostApplicationProxy()
    {
        return sApplicationProxy;
    }

    internal static void SetHostApplicationProxy(StandardHostApplicationProxy proxy)
    {
        sApplicationProxy = proxy;
    }

    internal static StandardHostMainFrameProxy GetHostMainFrameProxy()
    {
        return sMainFrameProxy;
    }

    internal static void SetHostMainFrameProxy(StandardHostMainFrameProxy proxy)
    {
        sMainFrameProxy = proxy;
    }

    internal static CStandardHostApplication* GetHostApplication()
    {
        return sApplicationProxy == null ? null : sApplicationProxy.GetApplication();
    }

    /// <summary>
    /// The toolbox panels of the application's main frame, or null.
    /// </summary>
    internal static StandardHostSupportForToolboxPanelsProxy GetStandardHostSupportForToolboxPanelsProxy(CStandardHostApplication* pApplication)
    {
        if (sMainFrameProxy == null || sMainFrameProxy.Support == null)
        {
            return null;
        }
        return sMainFrameProxy.Support.SupportForToolboxPanels as StandardHostSupportForToolboxPanelsProxy;
    }

    // The native host's side.

    [DllImport(NativeModule)]
    internal static extern int LoadNativeString(NativeValue* pString, uint nID);

    [DllImport(NativeModule)]
    internal static extern HWND__* GetFrameHwnd(void* pFrame);

    [DllImport(NativeModule)]
    internal static extern void UpdateFrameTitle(CStandardHostMainFrame* pMainFrame);

    [DllImport(NativeModule)]
    internal static extern void RecalcRibbonLayout(CStandardHostRibbonControlBar* pRibbonControlBar);

    // Windows.

    [DllImport("user32.dll")]
    internal static extern int DestroyWindow(HWND__* hWnd);

    [DllImport("user32.dll")]
    internal static extern HWND__* GetDesktopWindow();

    [DllImport("user32.dll")]
    internal static extern HDC__* GetDC(HWND__* hWnd);

    [DllImport("user32.dll")]
    internal static extern int ReleaseDC(HWND__* hWnd, HDC__* hDC);

    [DllImport("user32.dll")]
    internal static extern int GetClientRect(HWND__* hWnd, int* pRect);

    [DllImport("gdi32.dll")]
    internal static extern int GetDeviceCaps(HDC__* hdc, int nIndex);
}
