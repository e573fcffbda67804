using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native types of the lost native half of this mixed assembly (ACIS history state, the translator's
// component definition, the tweaker's native reactor). Only pointers to them cross here, so they are
// opaque; public because public and protected fields of public classes point to them.
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct DELTA_STATE { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct FTComponentDefinition { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct UCTweakerReactor { }

// The solver's messages to a reactor about one of its bodies (native enum).
public enum VCSMessage
{
    Erased,
    UnErased,
}

// How an angle constraint of the solver takes the directions of its two entities (native enum).
public enum VectorSense
{
    kUndirected,
    kDirected,
    kCodirectional,
    kOpposite,
}

// ACIS entities the managed code points to (opaque; 036 declares its own, internal to it).
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct BODY { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct FACE { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct ENTITY { }
