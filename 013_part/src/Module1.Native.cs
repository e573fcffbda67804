using System;
using System.Runtime.InteropServices;

// The module name of this mixed assembly's lost native half, the native functions and C++ runtime
// globals Module1 uses that no line declares, and the runtime's lock-object slot helpers. The native
// functions do not run here.
internal unsafe partial class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Components.ProteinMaterialUI.dll";

	internal static uint __native_dllmain_reason;
	internal static uint __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
	internal static bool bkk;
	internal static bool bkm;
	internal static bool bkn;
	internal static bool bkw;
	internal static int bko;
	internal static std._Fac_node* bnc;
	internal static ulong bpf;
	internal static delegate*<void>* bpg;
	internal static delegate*<void>* bph;

	/// <summary>
	/// Keeps value as the lock object, in a new handle in the managed-handle slot.
	/// </summary>
	internal static void ccy(object value)
	{
		ManagedHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// The lock object, or null when none is stored.
	/// </summary>
	internal static object ccz()
	{
		ValueType handle = GetManagedHandleValue();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	/// <summary>
	/// Frees the lock object's handle and clears the slot.
	/// </summary>
	internal static void cda()
	{
		ValueType handle = GetManagedHandleValue();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			ManagedHandle = null;
		}
	}

	[DllImport(NativeModule)] internal static extern void bxt();
	[DllImport(NativeModule)] internal static extern void _app_exit_callback();
	[DllImport(NativeModule)] internal static extern void _atexit_m(delegate*<void> p0);
	[DllImport(NativeModule)] internal static extern void _atexit_m_appdomain(delegate*<void> p0);
	[DllImport(NativeModule)] internal static extern void _exit_callback();
	[DllImport(NativeModule)] internal static extern AFX_MSGMAP* brz();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool bzt();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool bzu();
	[DllImport(NativeModule)] internal static extern void bzx();
	[DllImport(NativeModule)] internal static extern void cal(CrtImplementationDetails.LanguageSupport* p0);
	[DllImport(NativeModule)] internal static extern void cao();
	[DllImport(NativeModule)] internal static extern void cbu(std._Fac_node* p0);
	[DllImport(NativeModule)] internal static extern void cce(std.yc* p0, std.yc* p1, ulong p2, ulong p3);
	[DllImport(NativeModule)] internal static extern void ccf(std.yc* p0, [MarshalAs(UnmanagedType.U1)] bool p1, ulong p2);
	[DllImport(NativeModule)] internal static extern char* ccv(ulong p0, long p1);
}
