using System.Runtime.InteropServices;

// The module name of this mixed assembly's lost native half, and the native function Module1 calls
// that no line declares. The string calls run on the plain stand-in stubs/ExportESRIAscii.
internal unsafe partial class Module1
{
	internal const string NativeModule = "ExportESRIAscii.dll";

	[DllImport(NativeModule)] internal static extern AFX_MSGMAP* GetThisMessageMap();
}
