/*
 * Declares P/Invoke entry points into user32, shell32, gdi32 and comctl32, plus the SHFILEINFO
 * struct that SHGetFileInfo fills in. The SHGFI constants are flag bits to combine into
 * SHGetFileInfo's uFlags. SHGFI_LARGEICON is zero, so a large icon is what results whenever
 * SHGFI_SMALLICON is left out. Icon handles obtained through SHFILEINFO.hIcon or ImageList_GetIcon
 * are native resources that DestroyIcon releases, while DeleteObject releases GDI objects.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace JalbeMex.InvAIRLookResources.Util
{
    public static class NativeMethods
    {
        public const uint SHGFI_ICON = 0x000000100;     // get icon
        public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
        public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;     // use passed dwFileAttribute

        /// <summary>
        /// Posts a quit message with the given exit code to the calling thread's message queue.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void PostQuitMessage(int nExitCode);

        /// <summary>
        /// Must be internal because its SHFILEINFO parameter type is internal. cbSizeFileInfo is
        /// the marshaled size of that struct.
        /// </summary>
        [DllImport("shell32.dll")]
        internal extern static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
                ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32")]
        public static extern bool DestroyIcon(IntPtr handle);

        [DllImport("gdi32")]
        public static extern bool DeleteObject(IntPtr handle);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a call failed.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetCapture();

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int ReleaseCapture();

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hChild, IntPtr hNewParent);

        [DllImport("comctl32.dll")]
        public static extern IntPtr ImageList_GetIcon(IntPtr himl, int i, int flag);
    }

    /// <summary>
    /// With no layout attribute the fields stay in declaration order, which must match the native
    /// structure. The fixed string sizes of 260 and 80 characters must also match it.
    /// </summary>
    struct SHFILEINFO
    {
        public IntPtr hIcon;
        public IntPtr iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    };
}
