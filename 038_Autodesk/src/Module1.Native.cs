using System.Runtime.InteropServices;

// The native half of this mixed assembly (the ACIS/FT model code and the C++ runtime) is not here; its
// functions are reached through this one module name and do not run here.
internal unsafe static partial class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.FITranslatorRequests.dll";

	// ASM::transf assignment.
	[DllImport(NativeModule)] internal static extern void ccb(ASM.transf* destination, ASM.transf* source);
	// FITranslatorUtil's body walk: push a tagged body / a transformed, scaled mesh body onto the native lists.
	[DllImport(NativeModule)] internal static extern void AddBodyToList(std.BodyList* list, int tagPrimary, int tagSecondary, int eFlags, double scale);
	[DllImport(NativeModule)] internal static extern void AddMeshBodyToList(std.MeshBodyList* list, [MarshalAs(UnmanagedType.LPWStr)] string componentName, int meshBodyIndex, double* transform, double scale);
}
