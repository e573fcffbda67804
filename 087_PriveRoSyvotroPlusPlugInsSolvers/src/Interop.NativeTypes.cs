// Opaque native types and functions of the lost native half of this mixed assembly (the grid generator and the
// storage engine's calls it makes), which the code uses and no part declares or makes public. The DllImport lines take
// the module name from one constant; those calls run on its native stand-in, stubs/LidarGridGeneratorBaseCore.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace PriveRo.Syvotro.Core.Sde
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ACGridLayer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct GridTransformation { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct RegionZL { }

    internal static unsafe class SdeDll
    {
        [DllImport(NativeModule.Name)] internal static extern ulong ForecastGridSize(int layerType, uint rows, uint cols);
        [DllImport(NativeModule.Name)] internal static extern void SetGridTransformationTerminateFlag(GridTransformation* transformation, [MarshalAs(UnmanagedType.U1)] bool terminate);
        [DllImport(NativeModule.Name)] internal static extern int GetSupportedDataTypesCount(ACLayer* layer);
        [DllImport(NativeModule.Name)] internal static extern int GetSupportedDataTypesID(ACLayer* layer, int index);
    }

    internal static unsafe class ACLayerNative
    {
        // A native member of the layer that the bridge's declaration of ACLayer does not carry.
        internal static int GetDataSource(this ref ACLayer layer)
        {
            fixed (ACLayer* self = &layer)
                return GetDataSource(self);
        }

        [DllImport(NativeModule.Name)] private static extern int GetDataSource(ACLayer* self);
    }
}

namespace PriveRo.Syvotro.Core.GISCore
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass]
    internal unsafe struct Box2D
    {
        internal double GetWidth() { fixed (Box2D* self = &this) return GetWidth(self); }
        [DllImport(NativeModule.Name)] private static extern double GetWidth(Box2D* self);
        internal double GetHeight() { fixed (Box2D* self = &this) return GetHeight(self); }
        [DllImport(NativeModule.Name)] private static extern double GetHeight(Box2D* self);
    }
}

// The native containers the generator is handed: a list of grid layers and a list of layers.
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass]
    internal unsafe struct NativeArrayView
    {
        internal ulong Size() { fixed (NativeArrayView* self = &this) return Size(self); }
        [DllImport(NativeModule.Name)] private static extern ulong Size(NativeArrayView* self);
        internal void* At(ulong index) { fixed (NativeArrayView* self = &this) return At(self, index); }
        [DllImport(NativeModule.Name)] private static extern void* At(NativeArrayView* self, ulong index);
    }

    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass]
    internal unsafe struct NativeLayerList
    {
        internal ulong Size() { fixed (NativeLayerList* self = &this) return Size(self); }
        [DllImport(NativeModule.Name)] private static extern ulong Size(NativeLayerList* self);
        internal void* At(ulong index) { fixed (NativeLayerList* self = &this) return At(self, index); }
        [DllImport(NativeModule.Name)] private static extern void* At(NativeLayerList* self, ulong index);
    }
}

internal static class NativeModule
{
    internal const string Name = "PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore.dll";
}
