using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDCM2Solver
{
    /// <summary>
    /// Status the 2-D constraint solver gives a geometry node.
    /// </summary>
    public enum g_node_status
    {
    }

    /// <summary>
    /// The native solve set (216 bytes, see DCM2Solver's allocation) that holds the 2-D constraint
    /// solver's model. Its members are the lost native half's (stand-in: stubs/FIDCM2Solver).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 216), NativeCppClass, MiscellaneousBits(64)]
    internal unsafe struct SolveSet
    {
        private long m_data;

        public SolveSet* Construct()
        {
            fixed (SolveSet* self = &this) return Native.Construct(self);
        }
        public void Dispose()
        {
            fixed (SolveSet* self = &this) Native.Destruct(self);
        }
        public void Populate(SolverGeometries geometries)
        {
            fixed (SolveSet* self = &this) Native.Populate(self, geometries);
        }
        public void Autoconstrain(SolverGeometries geometries, List<SketchGeometry> geomsToDrag, double snapTol, int flags, bool dragging)
        {
            fixed (SolveSet* self = &this) Native.Autoconstrain(self, geometries, geomsToDrag, snapTol, flags, dragging);
        }
        public int AddDimension(SolverDimension dimension, SolverGeometries geometries, bool trial)
        {
            fixed (SolveSet* self = &this) return Native.AddDimension(self, dimension, geometries, trial);
        }
        public void ModifyDimension(int dimId, double value)
        {
            fixed (SolveSet* self = &this) Native.ModifyDimension(self, dimId, value);
        }
        public void RemoveDimension(int dimId)
        {
            fixed (SolveSet* self = &this) Native.RemoveDimension(self, dimId);
        }
        public void RemoveGeometry(int geomId)
        {
            fixed (SolveSet* self = &this) Native.RemoveGeometry(self, geomId);
        }
        public g_node_status CheckStatus(int geomId)
        {
            fixed (SolveSet* self = &this) return Native.CheckStatus(self, geomId);
        }
        public bool Drag(SolverGeometries geometries, List<SketchGeometry> geomsToDrag, Vector3d translate, Point3d position, List<SketchGeometry> changed)
        {
            fixed (SolveSet* self = &this) return Native.Drag(self, geometries, geomsToDrag, translate, position, changed);
        }
        public void Reset(SolverGeometries geometries, List<SketchGeometry> changed)
        {
            fixed (SolveSet* self = &this) Native.Reset(self, geometries, changed);
        }
        public void UpdateSketch(SolverGeometries geometries, List<SketchGeometry> changed)
        {
            fixed (SolveSet* self = &this) Native.UpdateSketch(self, geometries, changed);
        }

        public void Fix(SolverGeometries geometries, List<SketchGeometry> fixedGeoms)
        {
            fixed (SolveSet* self = &this) Native.Fix(self, geometries, fixedGeoms);
        }
        public bool Solve(SolverGeometries geometries, List<SketchGeometry> changed, List<SketchGeometry> overConstrained)
        {
            fixed (SolveSet* self = &this) return Native.Solve(self, geometries, changed, overConstrained);
        }
        public void UpdateInitialGeometries(SolverGeometries geometries, List<SketchGeometry> changed)
        {
            fixed (SolveSet* self = &this) Native.UpdateInitialGeometries(self, geometries, changed);
        }

        // The solver's model keeps the managed geometries, dimensions and lists it is handed as references
        // (interface pointers); they are not copied.
        private static class Native
        {
            [DllImport(Module1.NativeModule)] internal static extern SolveSet* Construct(SolveSet* self);
            [DllImport(Module1.NativeModule)] internal static extern void Destruct(SolveSet* self);
            [DllImport(Module1.NativeModule)] internal static extern void Populate(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries);
            [DllImport(Module1.NativeModule)] internal static extern void Autoconstrain(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.IUnknown)] object geomsToDrag, double snapTol, int flags, [MarshalAs(UnmanagedType.U1)] bool dragging);
            [DllImport(Module1.NativeModule)] internal static extern int AddDimension(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object dimension, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.U1)] bool trial);
            [DllImport(Module1.NativeModule)] internal static extern void ModifyDimension(SolveSet* self, int dimId, double value);
            [DllImport(Module1.NativeModule)] internal static extern void RemoveDimension(SolveSet* self, int dimId);
            [DllImport(Module1.NativeModule)] internal static extern void RemoveGeometry(SolveSet* self, int geomId);
            [DllImport(Module1.NativeModule)] internal static extern g_node_status CheckStatus(SolveSet* self, int geomId);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Drag(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.IUnknown)] object geomsToDrag, Vector3d translate, Point3d position, [MarshalAs(UnmanagedType.IUnknown)] object changed);
            [DllImport(Module1.NativeModule)] internal static extern void Reset(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.IUnknown)] object changed);
            [DllImport(Module1.NativeModule)] internal static extern void UpdateSketch(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.IUnknown)] object changed);
            [DllImport(Module1.NativeModule)] internal static extern void Fix(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.IUnknown)] object fixedGeoms);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Solve(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.IUnknown)] object changed, [MarshalAs(UnmanagedType.IUnknown)] object overConstrained);
            [DllImport(Module1.NativeModule)] internal static extern void UpdateInitialGeometries(SolveSet* self, [MarshalAs(UnmanagedType.IUnknown)] object geometries, [MarshalAs(UnmanagedType.IUnknown)] object changed);
        }
    }
}
