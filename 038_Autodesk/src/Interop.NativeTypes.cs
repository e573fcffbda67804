// Native types of the native half that the requests use and no file declares: opaque value types
// of one 8-byte pointer slot, only passed by pointer.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 0169

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] public struct FTModel { private long alignment; }

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BodyList { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MeshBodyList { private long alignment; }
}
