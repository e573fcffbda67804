using System.Runtime.InteropServices;

// The native half of this mixed assembly is lost: these are the native functions and the global
// its managed code calls (ACIS history streams and bodies, the tweaker's parametric history, the
// native reactor). They do not run here.
internal static unsafe class Module1
{
    internal const string NativeModuleName = "Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests.dll";

    /// <summary>The running number of the multi-body transactions made (a native global).</summary>
    internal static int agt;

    [DllImport(NativeModuleName)]
    internal static extern void InitHistoryStream(HISTORY_STREAM* historyStream, DELTA_STATE* state);

    [DllImport(NativeModuleName)]
    internal static extern void FreeHistoryStream(HISTORY_STREAM* historyStream);

    [DllImport(NativeModuleName)]
    internal static extern DELTA_STATE* GetHistoryDelta(HISTORY_STREAM* historyStream);

    [DllImport(NativeModuleName)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsBodyModified(BODY* body);

    [DllImport(NativeModuleName)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsBodyValid(BODY* body);

    [DllImport(NativeModuleName)]
    internal static extern void FreeBody(BODY* body);

    /// <summary>The occurrence of the pattern feature that made the face (the face's pattern attribute).</summary>
    [DllImport(NativeModuleName)]
    internal static extern int GetFaceOccurrenceId(FACE* face, int featureId);

    [DllImport(NativeModuleName)]
    internal static extern int IndexOfEntity(ENTITY_LIST* list, ENTITY* entity);

    [DllImport(NativeModuleName)]
    internal static extern void SetParameterValue(int smiId, int parameterId, double value);

    /// <summary>Sets a transform parameter (16 elements, row by row) of the parametric history.</summary>
    [DllImport(NativeModuleName)]
    internal static extern void SetParameterTransform(int smiId, int parameterId, double* elements);

    [DllImport(NativeModuleName)]
    internal static extern void SelectParameter(int smiId);

    [DllImport(NativeModuleName)]
    internal static extern void ResetErrorState(int smiId);

    [DllImport(NativeModuleName)]
    internal static extern void delete(void* pointer);
}
