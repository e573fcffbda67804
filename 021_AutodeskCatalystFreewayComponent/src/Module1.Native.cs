using System.Runtime.InteropServices;

// The native half of this mixed assembly is lost: the C++ runtime's operator new/delete and the
// solver's default autoconstrain options are what DCM2Solver uses of it (stand-in: stubs/FIDCM2Solver).
internal static unsafe class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.FIDCM2Solver.dll";

	// A global of the native half; with that half gone it keeps its default.
	internal static int DefaultAutoconstrainFlags;

	[DllImport(NativeModule)] internal static extern void* @new(ulong size);
	[DllImport(NativeModule)] internal static extern void delete(void* p);
}
