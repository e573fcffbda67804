using System.Runtime.InteropServices;

// The native half of this mixed assembly (the drawing database's undo/redo calls) is not here: these
// are the functions FIRealDWGTransaction uses. They do not run here.
internal static class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.FIFreewayTransaction.dll";

	[DllImport(NativeModule)] internal static extern void vz();
	[DllImport(NativeModule)] internal static extern void wa();
	[DllImport(NativeModule)] internal static extern void wb();
	[DllImport(NativeModule)] internal static extern void wc();
}
