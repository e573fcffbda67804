using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's lost native half that Module1 uses and no file declares.
// Module1 only passes pointers to them, so no size is implied: one byte each.
namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ah { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bc { }
}

[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CExportESRIAsciiApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWinApp { }
