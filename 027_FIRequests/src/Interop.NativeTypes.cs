using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native types of the lost native half of this mixed assembly (the kernel's feature objects, the feature
// tag manager, the blend tagging support). Only pointers to them cross here, so they are opaque; public
// because protected fields of public classes point to them.
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct UCFeatureTagManager { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct UCRectangularPatternFeature { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] public struct UCCircularPatternFeature { }
// FIFilletEdgesRequest allocates it with Module1.@new(24).
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] public struct MultiComponentBlendTaggingSupportManager { }

// ACIS entity the managed code points to (opaque; 019 and 036 declare their own, internal to them).
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct BODY { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct EDGE { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct ENTITY { }
