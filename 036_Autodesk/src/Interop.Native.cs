// The native functions of this mixed assembly's lost native half (its modeller name-manager and
// B-rep cache helpers) that FITag calls; stubs/FITag stands in for it.
using System.Runtime.InteropServices;

internal static unsafe class FIAS
{
    internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.FITag.dll";

    [DllImport(FIAS.NativeModule)] internal static extern void NameMgrCleanseUninitializedEntities();
    [DllImport(FIAS.NativeModule)] internal static extern void NameMgrSuspend();
    [DllImport(FIAS.NativeModule)] internal static extern ENTITY_LIST* ConstructEntityList(ENTITY_LIST* list, [MarshalAs(UnmanagedType.U1)] bool check);
    [DllImport(FIAS.NativeModule)] internal static extern void DestructEntityList(ENTITY_LIST* list);
    [DllImport(FIAS.NativeModule)] internal static extern int EntityListCount(ENTITY_LIST* list);
    [DllImport(FIAS.NativeModule)] internal static extern void* EntityListItem(ENTITY_LIST* list, int index);
    [DllImport(FIAS.NativeModule)] internal static extern void NameMgrSetEntityTag(void* entity, int kind, NameTagData* tag);
    [DllImport(FIAS.NativeModule)] internal static extern void NameMgrMarkNamingDataOutOfDate(void* pBeforeDS, void* pAfterDS, ENTITY_LIST* bodies, ENTITY_LIST* faces, ENTITY_LIST* edges, ENTITY_LIST* vertices);
    [DllImport(FIAS.NativeModule)] internal static extern void* NameMgrFindBody(NameTagData* tag);
    [DllImport(FIAS.NativeModule)] internal static extern void* NameMgrFindFace(NameTagData* tag);
    [DllImport(FIAS.NativeModule)] internal static extern void* NameMgrFindEdge(NameTagData* tag);
    [DllImport(FIAS.NativeModule)] internal static extern void* NameMgrFindVertex(NameTagData* tag);
    [DllImport(FIAS.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool NameMgrGetEntityTag(void* entity, NameTagData* tag);
    [DllImport(FIAS.NativeModule)] internal static extern void* FindFeatureTag(void* entity);
    [DllImport(FIAS.NativeModule)] internal static extern int NameMgrGetUserTagCount(void* entity);
    [DllImport(FIAS.NativeModule, CharSet = CharSet.Unicode)] internal static extern string NameMgrGetUserTagName(void* entity, int index);
    [DllImport(FIAS.NativeModule, CharSet = CharSet.Unicode)] internal static extern string NameMgrGetUserTagValue(void* entity, int index);
    [DllImport(FIAS.NativeModule, CharSet = CharSet.Unicode)] internal static extern void NameMgrAddUserTag(void* entity, string name, string value);
}

internal static unsafe class FIBrepCache
{
    [DllImport(FIAS.NativeModule)] internal static extern void* ALLOCATE(ulong size);
    [DllImport(FIAS.NativeModule)] internal static extern void DEALLOCATE(void* p);
    [DllImport(FIAS.NativeModule)] internal static extern int GetCookieThreadLocal();
    [DllImport(FIAS.NativeModule)] internal static extern void DestroyCookie(int cookie);
    [DllImport(FIAS.NativeModule)] internal static extern int GetActivateCookie();
    [DllImport(FIAS.NativeModule)] internal static extern void SetActivateCookie(int cookie);
    [DllImport(FIAS.NativeModule)] internal static extern HISTORY_STREAM* CreateFreewayModelingScratchHistoryStream();
    [DllImport(FIAS.NativeModule)] internal static extern void DestroyFreewayModelingScratchHistoryStream(HISTORY_STREAM* hs);
    [DllImport(FIAS.NativeModule)] internal static extern HISTORY_STREAM* GetHistoryStreamThreadLocal();
    [DllImport(FIAS.NativeModule)] internal static extern void SetHistoryStreamThreadLocal(HISTORY_STREAM* hs);
}
