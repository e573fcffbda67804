// Opaque native types and functions of the native half of this mixed assembly (the layer merge engine), which
// the solver's code uses and no file declares. The DllImport lines take the module name from one constant; those calls
// run on its native stand-in, stubs/SYVOTROSolvers.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using PriveRo.Syvotro.Core.GISCore;

// Native namespaces that only the files' using lines name.
namespace PriveRo.Common { }
namespace PriveRo.Syvotro.Core.ACSpatial { }
namespace PriveRo.Syvotro.Core.ACTopology { }
namespace PriveRo.Syvotro.Core.QTSpatialIndex { }

namespace NativeTypes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass]
    internal unsafe struct IntVector
    {
        [DllImport(NativeModule.Name)] internal static extern IntVector* New();
        [DllImport(NativeModule.Name)] internal static extern void PushBack(IntVector* self, int value);
        [DllImport(NativeModule.Name)] internal static extern void Delete(IntVector* self);
    }
}

internal static class NativeModule
{
    internal const string Name = "SYVOTRO.Solvers.dll";
}

// The object kinds whose attribute lists a layer holds; the native codes are not known, the members are listed in
// the order the code names them.
internal enum ACSpatialObjectType
{
    AC_SPATIAL_OBJECT_TYPE_UNKNOWN,
    AC_SPATIAL_OBJECT_TYPE_ARC,
    AC_SPATIAL_OBJECT_TYPE_NODE,
    AC_SPATIAL_OBJECT_TYPE_POLYGON,
}

[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass]
internal unsafe struct ACLayer
{
    [DllImport(NativeModule.Name)] internal static extern ACLayer* Open(char* fileName);
    [DllImport(NativeModule.Name)] internal static extern ACLayer* Create(char* fileName, GeoCoorSys* coorSys, PrjCoorSys* projection);
    [DllImport(NativeModule.Name)] internal static extern int GetMapCount(ACLayer* self);
    [DllImport(NativeModule.Name)] internal static extern int AddMap(ACLayer* self, ACFieldDescriptionList* fields, ACFieldDescriptionList* arcs, ACFieldDescriptionList* nodes, ACFieldDescriptionList* polygones);
    [DllImport(NativeModule.Name)] internal static extern ACFieldDescriptionList* GetFields(ACLayer* self, int map, int objectType);
    [DllImport(NativeModule.Name)] [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CopyObjects(ACLayer* self, int map, ACLayer* source, int sourceMap, NativeTypes.IntVector* fields, NativeTypes.IntVector* arcs, NativeTypes.IntVector* nodes, NativeTypes.IntVector* polygones, double* progress, bool* terminate);
    [DllImport(NativeModule.Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool BuildPyramide(ACLayer* self, double* progress, bool* terminate);
    [DllImport(NativeModule.Name)] internal static extern void Close(ACLayer* self);
}

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
internal unsafe struct ACFieldDescriptionList
{
    private long alignment; // size: as 001 declares it
    [DllImport(NativeModule.Name)] internal static extern ACFieldDescriptionList* New();
    [DllImport(NativeModule.Name)] internal static extern int Count(ACFieldDescriptionList* self);
    [DllImport(NativeModule.Name)] internal static extern int Add(ACFieldDescriptionList* self, ACFieldDescriptionList* source, int index);
    [DllImport(NativeModule.Name)] internal static extern void Delete(ACFieldDescriptionList* self);
}
