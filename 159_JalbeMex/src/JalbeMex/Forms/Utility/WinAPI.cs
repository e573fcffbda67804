using System;
using System.Runtime.InteropServices;

namespace JalbeMex.Forms.Utility
{
  /// ------------------------------------------------------------------------
  /// <summary>
  /// Window calls of user32 the forms need.
  /// </summary>
  /// ------------------------------------------------------------------------
  internal static class WinAPI
  {
    private const int GWLP_HWNDPARENT = -8;

    [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
    private static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

    /// <summary>
    /// Makes owner the owner window of hWnd, so hWnd stays above it and is minimized with it.
    /// </summary>
    public static void SetWindowOwner(IntPtr hWnd, IntPtr owner)
    {
      SetWindowLongPtr(hWnd, GWLP_HWNDPARENT, owner);
    }
  }
}
