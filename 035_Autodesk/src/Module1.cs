using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;

// The native half of this mixed assembly is lost: these are the native functions its managed code calls
// through Module1 (copies of its native structs, the kernel's bodies, the extend-surface feature, the
// feature recorder). They do not run here.
internal static unsafe class Module1
{
    internal const string NativeModuleName = "Autodesk.Catalyst.Freeway.Components.FISurfaceRequests.dll";

    [DllImport(NativeModuleName)]
    internal static extern void CopyEntityList(ENTITY_LIST* target, ENTITY_LIST* source);

    [DllImport(NativeModuleName)]
    internal static extern void DeleteEntityList(ENTITY_LIST* list);

    [DllImport(NativeModuleName)]
    internal static extern void CopySizedBlock24(SizedBlock24* target, SizedBlock24* source);

    [DllImport(NativeModuleName)]
    internal static extern void CopyTransf(ASM.transf* target, ASM.transf* source);

    [DllImport(NativeModuleName)]
    internal static extern void DeleteBody(BODY* body);

    [DllImport(NativeModuleName)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsBodyValid(BODY* body);

    [DllImport(NativeModuleName)]
    internal static extern void ReleaseSMI(int smiId);

    [DllImport(NativeModuleName)]
    internal static extern void SetExtendSurfBody(UCExtendSurf* extendSurf, BODY* body);

    [DllImport(NativeModuleName)]
    internal static extern void SetExtendSurfDouble(UCExtendSurf* extendSurf, double value);

    [DllImport(NativeModuleName)]
    internal static extern void SetExtendSurfFlag(UCExtendSurf* extendSurf, [MarshalAs(UnmanagedType.U1)] bool flag);

    [DllImport(NativeModuleName)]
    internal static extern void SetExtendSurfType(UCExtendSurf* extendSurf, ExtensionType type);

    [DllImport(NativeModuleName)]
    internal static extern UCExtendSurf* NewUCExtendSurf();

    [DllImport(NativeModuleName)]
    internal static extern void AddExtendSurfEdge(UCExtendSurf* extendSurf, void* edge, int edgeGroup);

    [DllImport(NativeModuleName)]
    internal static extern void DeleteUCExtendSurf(UCExtendSurf* extendSurf);

    [DllImport(NativeModuleName)]
    internal static extern void DeleteUCSurfTrim(UCSurfTrim* surfTrim);

    [DllImport(NativeModuleName)]
    internal static extern int GetSurfTrimSameGroupFaceCount(UCSurfTrim* surfTrim, void* face);

    [DllImport(NativeModuleName)]
    internal static extern void* GetSurfTrimSameGroupFace(UCSurfTrim* surfTrim, void* face, int index);

    [DllImport(NativeModuleName)]
    internal static extern int NewSculptCells();

    [DllImport(NativeModuleName)]
    internal static extern void AddSculptCellsTool(int smiId, BODY* tool);

    [DllImport(NativeModuleName)]
    internal static extern int GetSculptCellCount(int smiId);

    [DllImport(NativeModuleName)]
    internal static extern BODY* GetSculptCell(int smiId, int cell);

    [DllImport(NativeModuleName)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsSculptCellInsideTool(int smiId, int cell, int tool);

    [DllImport(NativeModuleName)]
    internal static extern void TagFeatureFaces(BODY* body, int featureId);

    [DllImport(NativeModuleName)]
    internal static extern void AddSurfacePatchEdge(UCSurfacePatchFeature* surfacePatch, void* edge, int continuity);
}
