using System;
using System.Runtime.InteropServices;

// The module name of this mixed assembly's native half, the native functions and C++ runtime
// globals Module1 uses that no line declares, and the runtime's lock-object slot helpers. The native
// functions do not run here.
internal unsafe partial class Module1
{
	internal const string NativeModule = "CMAPI.dll";

	internal static uint __native_dllmain_reason;
	internal static uint __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
	internal static bool bix;
	internal static bool biz;
	internal static bool bja;
	internal static bool bjj;
	internal static int bjb;
	internal static ulong bli;
	internal static delegate*<void>* blj;
	internal static delegate*<void>* blk;

	/// <summary>
	/// Keeps value as the lock object, in a new handle in the managed-handle slot.
	/// </summary>
	internal static void coy(object value)
	{
		ManagedHandleValue = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// The lock object, or null when none is stored.
	/// </summary>
	internal static object coz()
	{
		ValueType handle = GetManagedHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	/// <summary>
	/// Frees the lock object's handle and clears the slot.
	/// </summary>
	internal static void cpa()
	{
		ValueType handle = GetManagedHandle();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			ManagedHandleValue = null;
		}
	}

	[DllImport(NativeModule)] internal static extern void cmh();
	[DllImport(NativeModule)] internal static extern void _app_exit_callback();
	[DllImport(NativeModule)] internal static extern void _atexit_m(delegate*<void> p0);
	[DllImport(NativeModule)] internal static extern void _exit_callback();
	[DllImport(NativeModule)] internal static extern void bnw(CMAPI.SSecurityContext* p0);
	[DllImport(NativeModule)] internal static extern void bqj(std.cg* p0);
	[DllImport(NativeModule)] internal static extern void bqp(std.ch* p0);
	[DllImport(NativeModule)] internal static extern void bqu(std.ci* p0);
	[DllImport(NativeModule)] internal static extern void bsn(std.cg* p0, std.cg* p1);
	[DllImport(NativeModule)] internal static extern void bsv(std.ch* p0, std.ch* p1);
	[DllImport(NativeModule)] internal static extern void btb(std.ci* p0, std.ci* p1);
	[DllImport(NativeModule)] internal static extern void btc(std.ci* p0, std.ci* p1);
	[DllImport(NativeModule)] internal static extern void bug(std.fb* p0);
	[DllImport(NativeModule)] internal static extern void buk(std.ee* p0);
	[DllImport(NativeModule)] internal static extern void* bwt(std.ci* p0, bz* p1);
	[DllImport(NativeModule)] internal static extern void cap(std.eg* p0);
	[DllImport(NativeModule)] internal static extern void cbj(NodeArrayBuffer* p0);
	[DllImport(NativeModule)] internal static extern CMAPI.PropertyData** cff(std.ah p0, std.ah p1, CMAPI.PropertyData** p2, std.ei* p3, std._Nonscalar_ptr_iterator_tag p4);
	[DllImport(NativeModule)] internal static extern CMAPI.CSearchData** cfi(std.al p0, std.al p1, CMAPI.CSearchData** p2, std.ek* p3, std._Nonscalar_ptr_iterator_tag p4);
	[DllImport(NativeModule)] internal static extern CMAPI.ReturnValue* cfl(CMAPI.ReturnValue* p0, CMAPI.ReturnValue* p1, CMAPI.ReturnValue* p2, std.fp* p3, long p4, std._Nonscalar_ptr_iterator_tag p5);
	[DllImport(NativeModule)] internal static extern bz* cfn(bz* p0, bz* p1, bz* p2, std.em* p3, long p4, std._Nonscalar_ptr_iterator_tag p5);
	[DllImport(NativeModule)] internal static extern void cfr(std.es* p0, std.ef* p1, std.ef* p2);
	[DllImport(NativeModule)] internal static extern void cfs(std.fe* p0, std.eh* p1, std.eh* p2);
	[DllImport(NativeModule)] internal static extern std.ig* cia(ContextImpl* p0);
	[DllImport(NativeModule)] internal static extern CMAPI.FilterStruct* cib(ContextImpl* p0);
	[DllImport(NativeModule)] internal static extern void cix(std.ig* p0);
	[DllImport(NativeModule)] internal static extern void cjk(std.ig* p0, std.ii p1, std.ii p2, std.input_iterator_tag p3);
	[DllImport(NativeModule)] internal static extern void cjq(std.ig* p0, std.ii p1, std.ii p2, std.ii p3, std.forward_iterator_tag p4);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool cnq();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool cnr();
	[DllImport(NativeModule)] internal static extern void cnu();
	[DllImport(NativeModule)] internal static extern void coi(CrtImplementationDetails.LanguageSupport* p0);
	[DllImport(NativeModule)] internal static extern void col();
	[DllImport(NativeModule)] internal static extern void eio(std.cg* p0, std.cg* p1);
	[DllImport(NativeModule)] internal static extern void eip(std.ch* p0, std.ch* p1);
}
