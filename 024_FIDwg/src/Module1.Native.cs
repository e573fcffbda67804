using System.Runtime.InteropServices;

// The native half of this mixed assembly (its drawing-library bridge and C++ runtime) is lost;
// these are the functions of it that Module1 calls. They do not run here.
internal unsafe partial class Module1
{
    internal const string NativeModule = "FIDwg.dll";

    [DllImport(NativeModule)] internal static extern void delete(void* p);
    [DllImport(NativeModule)] internal static extern void* OperatorNew(ulong size);
    [DllImport(NativeModule)] internal static extern void OperatorDelete(void* p);
    [DllImport(NativeModule)] internal static extern void* memmove(void* dst, void* src, ulong count);
    [DllImport(NativeModule)] internal static extern void FreeNativeBuffer(ulong data);
    [DllImport(NativeModule)] internal static extern void DestroyException(std.exception* e);
    [DllImport(NativeModule)] internal static extern void __ExceptionPtrCopy(void* target, void* source);
    [DllImport(NativeModule)] internal static extern void IncrementFacetReference(long facet);
    [DllImport(NativeModule)] internal static extern void CopyTableTextInfo(UCRealDWGInterface.TableTextInfo* dest, UCRealDWGInterface.TableTextInfo* src);
    [DllImport(NativeModule)] internal static extern Acad.ErrorStatus acdbOpenAcDbObject(AcDbObject** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased);
    [DllImport(NativeModule)] internal static extern AcDb.UnitsValue GetDrawingUnits();
    [DllImport(NativeModule)] internal static extern int GetObjectW(void* h, int c, void* pv);
    [DllImport(NativeModule)] internal static extern void TidyStreamBuffer(StreamBuffer* buffer);
    [DllImport(NativeModule)] internal static extern void TidyPropertyBag(PropertyBag* list);
    [DllImport(NativeModule)] internal static extern void TidyErrorCode(ErrorCode* vector);
    [DllImport(NativeModule)] internal static extern void ResetFirstMapIteratorBase(std.FirstMapIteratorBase* iterator);
    [DllImport(NativeModule)] internal static extern void ResetSecondMapIteratorBase(std.SecondMapIteratorBase* iterator);
    [DllImport(NativeModule)] internal static extern void InsertRangeWithTag(NativeBuffer24* list, std.HandleListIterator where, std.HandleListIterator first, std.HandleListIterator last, std.forward_iterator_tag tag);
    [DllImport(NativeModule)] internal static extern void DestroyOutputHolderBase(std.OutputHolderBase* holder);
    [DllImport(NativeModule)] internal static extern void DestroyInputHolderBase(std.InputHolderBase* holder);
}
