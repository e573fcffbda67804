using System.Runtime.InteropServices;

// The modelling kernel's interface calls this assembly's managed code makes by class name (memory,
// bodies, features, part history, the feature recorder). They belong to the lost native half and do not
// run here.
internal static unsafe class UMemory
{
    [DllImport(Module1.NativeModuleName, EntryPoint = "UMemory_Delete")]
    internal static extern void Delete(void* p);
}

internal static unsafe class UBody
{
    [DllImport(Module1.NativeModuleName, EntryPoint = "UBody_Destroy")]
    internal static extern void Destroy(BODY* body);
}

internal static unsafe class UFeature
{
    [DllImport(Module1.NativeModuleName, EntryPoint = "UFeature_SetObjectModifiedDelete")]
    internal static extern void SetObjectModifiedDelete(int objectId);

    [DllImport(Module1.NativeModuleName, EntryPoint = "UFeature_Destroy")]
    internal static extern void Destroy(void* feature);
}

internal static unsafe class UPartUtils
{
    [DllImport(Module1.NativeModuleName, EntryPoint = "UPartUtils_GetDeltaState")]
    internal static extern void* GetDeltaState(HISTORY_STREAM* historyStream);
}

internal static unsafe class FIFeatureManager
{
    [DllImport(Module1.NativeModuleName, EntryPoint = "FIFeatureManager_RemoveRecorder")]
    internal static extern void RemoveRecorder(int objectId);
}
