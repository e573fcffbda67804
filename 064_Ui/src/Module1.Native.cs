using System;
using System.Runtime.InteropServices;

// The module name of this mixed assembly's native half, the native functions and C++ runtime
// globals Module1 uses that no line declares, and the runtime's value-holder slot helpers. The native
// functions do not run here.
internal unsafe partial class Module1
{
	internal const string NativeModule = "Ui.dll";

	internal static uint __native_dllmain_reason;
	internal static uint __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
	internal static bool kv;
	internal static bool kx;
	internal static bool ky;
	internal static bool lc;
	internal static int kz;
	internal static ulong lj;
	internal static delegate*<void>* lk;
	internal static delegate*<void>* ll;

	/// <summary>
	/// Keeps value as the holder object, in a new handle in the value-holder slot.
	/// </summary>
	internal static void qc(object value)
	{
		ValueHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// The holder object, or null when none is stored.
	/// </summary>
	internal static object qd()
	{
		ValueType handle = GetValueHolder();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	/// <summary>
	/// Frees the holder object's handle and clears the slot.
	/// </summary>
	internal static void qe()
	{
		ValueType handle = GetValueHolder();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			ValueHandle = null;
		}
	}

	[DllImport(NativeModule)] internal static extern void _app_exit_callback();
	[DllImport(NativeModule)] internal static extern void _exit_callback();
	[DllImport(NativeModule)] internal static extern void lp(long p0);
	[DllImport(NativeModule)] internal static extern void mp(Ui.BackendHostPane* p0, long p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ou();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ov();
	[DllImport(NativeModule)] internal static extern void oy();
	[DllImport(NativeModule)] internal static extern void pm(CrtImplementationDetails.LanguageSupport* p0);
	[DllImport(NativeModule)] internal static extern void pp();
	[DllImport(NativeModule)] internal static extern QColor* GetWheelColor(Ui.ColorWheelPane* p0);
	[DllImport(NativeModule)] internal static extern void SetWheelColor(Ui.ColorWheelPane* p0, int p1, int p2, int p3);
}
