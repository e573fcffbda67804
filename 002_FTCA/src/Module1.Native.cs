using System.Runtime.InteropServices;

// The native functions of this mixed assembly's lost native half that Module1 calls. They do not run here.
internal unsafe partial class Module1
{
	internal const string NativeModule = "FTCA.dll";

	[DllImport(NativeModule)] internal static extern void _com_issue_error(int hr);
	[DllImport(NativeModule)] internal static extern void delete(void* p);
	[DllImport(NativeModule)] internal static extern void pyz(void* self);
	[DllImport(NativeModule)] internal static extern void toc(std.SizeHolder* d);
	[DllImport(NativeModule)] internal static extern void toy(std.PoolBlock* d);
	[DllImport(NativeModule)] internal static extern void tqf(std.ControlBlock* d);
	[DllImport(NativeModule)] internal static extern void usv(std.ListCursorH* self);
	[DllImport(NativeModule)] internal static extern void uti(std.ListCursorI* self);
	[DllImport(NativeModule)] internal static extern void uyn(std.NodeVectorB* self);
	[DllImport(NativeModule)] internal static extern void uyz(std.ListCursorE* self);
	[DllImport(NativeModule)] internal static extern void uzg(std.ListCursorJ* self);
	[DllImport(NativeModule)] internal static extern void* vss(std.ListNodeListA* self, std.ValueHandle* _Val);
	[DllImport(NativeModule)] internal static extern void vlq(std.MapTree* self, std.MapResult* result, void* _Where, [MarshalAs(UnmanagedType.U1)] bool _Left);
	[DllImport(NativeModule)] internal static extern void AssignVectorFrom(std.VectorBase* d, std.VectorBase* _Right);
	[DllImport(NativeModule)] internal static extern void TidyBuffer(std.VectorB* d);
	[DllImport(NativeModule)] internal static extern void FreeNative(std.HeapC* d);
	[DllImport(NativeModule)] internal static extern int vsv(ExtrudeFeatureSlot* self, InvTlb.PartFeature* feature);
	[DllImport(NativeModule)] internal static extern int vsx(FaceHandle* self, InvTlb.Face* face);
}
