using System.Runtime.InteropServices;

// The kernel calls of this mixed assembly's lost native half that its managed code makes by the
// AcisApi name (history deltas, entity lists, body checks). They do not run here.
internal static unsafe class AcisApi
{
    [DllImport(Module1.NativeModuleName)]
    internal static extern DELTA_STATE* GetHistoryDelta(HISTORY_STREAM* historyStream);

    [DllImport(Module1.NativeModuleName)]
    internal static extern void InitEntityList(ENTITY_LIST* list);

    [DllImport(Module1.NativeModuleName)]
    internal static extern ENTITY* NextEntity(ENTITY_LIST* list);

    [DllImport(Module1.NativeModuleName)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsBodyModified(BODY* body);

    [DllImport(Module1.NativeModuleName)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsBodyValid(BODY* body);
}
