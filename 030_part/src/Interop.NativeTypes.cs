using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native types of this mixed assembly's lost native half that Module1 uses and no file declares.
// Each is one byte unless its callers imply more: a field they read or write through it, a pointer to it
// they read as another type's, or the block they allocate for it.
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcDbHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGeCircArc3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGeEntity3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGeLine3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGeLinearEnt3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGeMatrix3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGePlanarEnt { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGePlane { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGePoint3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AcGeVector3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BODY { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DELTA_STATE { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EDGE { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ENTITY { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ENTITY_LIST { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FACE { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FRDataLine { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FRDataPlane { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FRFeature { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FRFilletConstantRadiusEdge { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FRFilletVariableRadiusEdge { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureChamfer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureCircularPattern { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureDraft { }
internal enum FeatureEntityTypeEnum { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureExtrude { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureFillet { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureHole { }
internal enum FeatureHoleTypeEnum { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureLoft { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureMirrorPattern { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeaturePathPattern { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeaturePattern { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureRectangularPattern { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureRevolve { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureShell { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureSweep { }
internal enum FeatureTypeEnum { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HISTORY_STREAM { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct INDEXED_MESH { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NameTagData { }
internal enum PartFeatureOperationEnum { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PatternOccurrence { }
internal enum PointInFaceContainment { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SURFACE { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TriMesh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TriMeshMgr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSCollection { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSMCircle3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSMLine3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSMMatrix3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSMPlane { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSMPoint3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSMVector3d { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VCSSystem { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VOID_LIST { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct box { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct error_info { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct indexed_polygon { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct par_pos { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct polygon_vertex { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct position { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct unit_vector { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct vector { }

namespace ASM
{
	[StructLayout(LayoutKind.Sequential, Size=112), NativeCppClass] internal struct transf { }
}

namespace Autodesk.Catalyst.Freeway.Components
{
	namespace UCASMInterface
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UCASMErrorObject { }
	}

	namespace UCModelingInterface
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UCFeatureChecksum { }
	}
}

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Container_base0 { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gq { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ht { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hu { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hv { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hw { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hx { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hy { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ic { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ii { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct il { }
	[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ip { }

	namespace locale
	{
		[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct facet { }
	}
}

namespace CrtImplementationDetails
{
	// The C++/CLI runtime's start-up progress class, whose nested State the pinned statics hold.
	internal static class Progress
	{
		internal enum State { }
	}
}
