using System;
using System.Runtime.InteropServices;

namespace Cube.Utilities
{
    /// <summary>
    /// Win32 calls used by the screen capture.
    /// </summary>
    internal static class Native
    {
        [DllImport("user32.dll")]
        internal static extern void keybd_event(byte bVk, byte bScan, UInt32 dwFlags, UIntPtr dwExtraInfo);
    }
}
