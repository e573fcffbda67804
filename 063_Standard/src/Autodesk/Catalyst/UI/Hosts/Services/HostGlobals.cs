using System.Runtime.InteropServices;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;

namespace Autodesk.Catalyst.UI.Hosts.Services
{
    /// <summary>
    /// The host's proxies (see NativeHost) and the native host's docking calls.
    /// </summary>
    internal static unsafe class HostGlobals
    {
        internal static StandardHostApplicationProxy GetHostApplicationProxy()
        {
            return NativeHost.GetHostApplicationProxy();
        }

        internal static StandardHostMainFrameProxy GetHostMainFrameProxy()
        {
            return NativeHost.GetHostMainFrameProxy();
        }

        [DllImport(NativeHost.NativeModule)]
        internal static extern void ApplyDockingTheme(CStandardHostMainFrame* pMainFrame);

        [DllImport(NativeHost.NativeModule)]
        internal static extern void AutoHidePanel(CStandardHostToolBoxPanelsManager* pPanelMgr, _StandardHostPanelType panelType);

        [DllImport(NativeHost.NativeModule)]
        internal static extern void PinPanel(CStandardHostToolBoxPanelsManager* pPanelMgr, _StandardHostPanelType panelType);
    }
}
