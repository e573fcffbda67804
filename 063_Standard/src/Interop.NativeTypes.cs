using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The native standard host's classes that the managed code only points to (declared opaque; the
// native half is not in the checkout), the blocks that hold the proxies' handles, and the native
// enumerations the interop members pass.

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct CStandardHostApplication { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct CStandardHostMainFrame { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct CStandardHostChildFrame { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct CStandardHostInfoCenter { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct CStandardHostRibbonControlBar { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct CStandardHostStatusBar { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct CStandardHostToolBoxPanelsManager { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct NativePanelList { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct MemoryInformation { }

// The 8-byte blocks (allocated with ComponentDllMain.new) that hold the GC handle of each proxy.
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct StandardHostApplicationProxyWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct StandardHostMainFrameProxyWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct StandardHostChildFrameProxyWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct StandardHostInfoCenterProxyWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct StandardHostRibbonControlBarProxyWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct StandardHostSupportForStatusBarProxyWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct StandardHostSupportForToolboxPanelsProxyWrapper { }

/// <summary>
/// The side of the main frame a toolbox panel is docked to (values chosen here).
/// </summary>
public enum _StandardHostPanelType
{
    eStandardHostPanel_None,
    eStandardHostPanel_Top,
    eStandardHostPanel_Bottom,
    eStandardHostPanel_Left,
    eStandardHostPanel_Right
}

/// <summary>
/// The state of a toolbox panel reported to the native host.
/// </summary>
public enum _StandardHostPanelState
{
    PanelHidden
}

/// <summary>
/// The ribbon theme reported to the native host (values chosen here).
/// </summary>
public enum ThemeSetting
{
    DARK,
    LIGHT,
    BLACK
}

/// <summary>
/// The native CString the host passes in; its text is loaded from the native module's string table.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
public unsafe struct NativeValue
{
    public bool LoadString(uint nID)
    {
        fixed (NativeValue* pThis = &this)
        {
            return NativeHost.LoadNativeString(pThis, nID) != 0;
        }
    }
}

/// <summary>
/// The C++ runtime's operator new and delete of the module: blocks on the process heap.
/// </summary>
internal static unsafe class ComponentDllMain
{
    internal static void* @new(int size)
    {
        return Marshal.AllocHGlobal(size).ToPointer();
    }

    internal static void delete(void* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }
}

internal static class NativeMethods
{
    [DllImport("kernel32.dll")]
    internal static extern IntPtr SetUnhandledExceptionFilter(IntPtr lpTopLevelExceptionFilter);
}

/// <summary>
/// A date handed to the native host as a SYSTEMTIME (eight 16-bit fields: year, month, day of
/// week, day, hour, minute, second, milliseconds).
/// </summary>
internal static unsafe class SystemTime
{
    /// <summary>
    /// The date (year, month, day) as a SYSTEMTIME on the process heap, which the native caller
    /// owns; null for no date.
    /// </summary>
    internal static int* SystemTimeToNative(int[] date)
    {
        if (date == null || date.Length < 3)
        {
            return null;
        }
        short* pTime = (short*)ComponentDllMain.@new(16);
        for (int i = 0; i < 8; i++)
        {
            pTime[i] = 0;
        }
        pTime[0] = (short)date[0];
        pTime[1] = (short)date[1];
        pTime[3] = (short)date[2];
        return (int*)pTime;
    }
}
