using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Math;

// The native half of this mixed assembly is lost: these are the native functions its managed code
// calls through Module1 (operator new/delete, the blend tagging support's constructor, destructor and
// cleanup, the kernel's entity lists). They do not run here.
internal static unsafe partial class Module1
{
    internal const string NativeModuleName = "Autodesk.Catalyst.Freeway.Components.FIFeatureRequests.dll";

    [DllImport(NativeModuleName)]
    internal static extern void* @new(ulong size);

    [DllImport(NativeModuleName)]
    internal static extern void delete(void* p);

    [DllImport(NativeModuleName)]
    internal static extern MultiComponentBlendTaggingSupportManager* ConstructTaggingManager(MultiComponentBlendTaggingSupportManager* manager);

    [DllImport(NativeModuleName)]
    internal static extern void DestructTaggingManager(MultiComponentBlendTaggingSupportManager* manager);

    [DllImport(NativeModuleName)]
    internal static extern void CleanupTaggingManager(MultiComponentBlendTaggingSupportManager* manager);

    [DllImport(NativeModuleName)]
    internal static extern void AddToEntityList(ENTITY_LIST* list, ENTITY* entity);

    /// <summary>The tolerance within which two points are equal: the framework's default point tolerance.</summary>
    internal static double GetPointTolerance()
    {
        return Tol.defaultTol.equalPoint;
    }

    /// <summary>The tolerance within which two positions are equal: the framework's default point tolerance.</summary>
    internal static double GetPositionTolerance()
    {
        return Tol.defaultTol.equalPoint;
    }
}
