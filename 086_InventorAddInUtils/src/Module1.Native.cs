using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The native preferences-file object of this mixed assembly's lost native half; PreferenceFile only
// holds a pointer to it, so no size is implied.
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass]
internal struct UTxPrefFile { }

// The native functions of the lost native half that PreferenceFile calls. They do not run here.
internal unsafe partial class Module1
{
	internal const string NativeModule = "InventorAddInUtils.dll";

	[DllImport(NativeModule)] internal static extern void anv(UTxPrefFile* self);
	[DllImport(NativeModule)] internal static extern void* anw(UTxPrefFile* self);
	[DllImport(NativeModule)] internal static extern void delete(void* p);
}
