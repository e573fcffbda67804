using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native types of the lost native half of this mixed assembly (the kernel's surface features). Only
// pointers to them cross here, so they are opaque.
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct UCExtendSurf { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct UCStitchSurfFeature { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct UCSurfacePatchFeature { }

// ACIS entity the managed code points to (opaque; 019, 027 and 036 declare their own, internal to them).
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct BODY { }

namespace Autodesk.Catalyst.Freeway.Components.UCModelingInterface
{
	// The kernel interface's surface trim feature and the kinds of trim tool (native).
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct UCSurfTrim { }

	// How the kernel's extend-surface feature extends an edge (native).
	internal enum ExtensionType
	{
		ePerpendicular,
		eNatural,
		eTangent,
	}

	internal enum TrimToolType
	{
		kTrimWithBody,
		kTrimWithFace,
		kTrimWithPlane,
		kTrimWithWireBody,
	}
}
