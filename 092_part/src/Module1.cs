/*
 * Wraps native string and application routines through cdecl P/Invoke and builds a
 * character-trimming helper on top of them. TrimTrailingZeros chains TrimString, GetStringLength,
 * FindChar and TruncateString on one buffer. The remaining methods pass an application pointer,
 * cast to CWinApp, to the native init and destroy routines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void TruncateString(ATL.bc* text, int length);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int FindChar(ATL.ah* text, sbyte ch, int start);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern ATL.ah* TrimString(ATL.ah* text);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int GetStringLength(ATL.bc* text);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int InitWinApp(CWinApp* app);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void DestroyWinApp(CWinApp* app);

    internal static void TrimTrailingZeros(ATL.ah* source)
    {
        // The pointer TrimString returns is discarded, so every later call works on source itself.
        TrimString(source);
        int removed;
        // The length is read once, and removed is subtracted from it instead of measuring the
        // string again after each truncation.
        int length = GetStringLength((ATL.bc*)source);
        int dotIndex = FindChar(source, 46, 0);
        if (dotIndex < 0)
        {
            return;
        }
        removed = 0;
        // With length 8 and dotIndex 3, the first search starts at 7. If it finds code 48 past
        // index 4, the string is cut to 7 and the next search starts at 6.
        while (FindChar(source, 48, length - removed - 1) > dotIndex + 1)
        {
            TruncateString((ATL.bc*)source, length - removed - 1);
            removed = removed + 1;
        }
    }

    internal static AFX_MSGMAP* GetMessageMap(CExportESRIAsciiApp* app)
    {
        // The app argument is not used, and the map comes from GetThisMessageMap alone.
        return GetThisMessageMap();
    }

    internal static void DestroyApp(CExportESRIAsciiApp* app)
    {
        DestroyWinApp((CWinApp*)app);
    }

    internal static int InitInstance(CExportESRIAsciiApp* app)
    {
        // The status from InitWinApp is ignored, so this always reports 1.
        InitWinApp((CWinApp*)app);
        return 1;
    }
}
