using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDwg
{
    /// <summary>
    /// The bridge between the modeller's objects and the drawing database kept with each document:
    /// loading drawings, blocks and block references for components, body solids, dimensions, and
    /// the checks on projected edge geometry the dimension tools make. The database and its
    /// geometry are the lost native half's; only the plane projection is worked out here.
    /// </summary>
    public static class FIRealDwg
    {
        /// <summary>Opens the drawing file into the document.</summary>
        public static bool LoadDWG(FreewayDocument document, string fileName, bool skipAppAttributes, out FreewayStatus status, bool fromAddIn)
        {
            status = new FreewayStatus();
            return Native.LoadDocument(document, fileName, skipAppAttributes, status, fromAddIn);
        }

        /// <summary>Writes the document to a drawing file (save or save-as).</summary>
        public static bool SaveDWG(FreewayDocument document, string fileName, bool isSaveAs, out FreewayStatus status)
        {
            status = new FreewayStatus();
            return Native.SaveDocument(document, fileName, isSaveAs, status);
        }

        /// <summary>Reads the 2-D curves of a drawing file and the plane they lie in.</summary>
        public static void LoadDWG(string fileName, ref List<Curve3d> curves, ref Plane plane, ref FreewayStatus status)
        {
            Native.LoadCurves(fileName, curves, plane, status);
        }

        /// <summary>Reads the 3-D solids of a drawing file into bodies, per instance of the target component.</summary>
        public static void LoadDWG(string fileName, ComponentInstance target, ref Dictionary<FreewayComponentInstance, FreewayBody> instanceBodies, ref List<FreewayBody> bodies, ref FreewayStatus status)
        {
            Native.LoadSolids(fileName, target, instanceBodies, bodies, status);
        }

        public static bool Has2DGeometry(string fileName)
        {
            return Native.Has2DGeometry(fileName);
        }

        public static bool Has3DGeometry(string fileName)
        {
            return Native.Has3DGeometry(fileName);
        }

        /// <summary>Writes the tagged body's solid into the block; solidHandle gets the solid's handle.</summary>
        public static void AppendBodyToBlock(TagIdType bodyId, ulong blockHandle, ref ulong solidHandle, bool surfaceBody)
        {
            solidHandle = Native.AppendBodyToBlock(bodyId.Primary(), bodyId.Secondary(), blockHandle, surfaceBody);
        }

        /// <summary>Sets the transform of the block reference with the handle.</summary>
        public static void SetDWGBlockTransform(ulong blockReferenceHandle, Matrix3d transform)
        {
            double[] entries = new double[16];
            for (int i = 0; i < 16; i++)
                entries[i] = transform[i];
            Native.SetBlockTransform(blockReferenceHandle, entries);
        }

        /// <summary>Adds an aligned linear dimension to the block and returns its handle.</summary>
        public static ulong AddLinearDimension(Point3d point1, Point3d point2, Point3d textPoint, Vector3d alignment, ulong blockId, string annotationPlaneName)
        {
            return Native.AddLinearDimension(point1, point2, textPoint, alignment, blockId, annotationPlaneName);
        }

        /// <summary>Adds an angular dimension between two lines (each by its ends) to the block and returns its handle.</summary>
        public static ulong AddAngularDimension(Point3d line1Start, Point3d line1End, Point3d line2Start, Point3d line2End, Point3d textPoint, Vector3d normal, ulong blockId, string annotationPlaneName)
        {
            return Native.AddAngularDimension(line1Start, line1End, line2Start, line2End, textPoint, normal, blockId, annotationPlaneName);
        }

        /// <summary>Adds a radial dimension (centre to a point on the circle) to the block and returns its handle.</summary>
        public static ulong AddRadialDimension(Point3d center, Point3d chordPoint, Point3d textPoint, Vector3d normal, ulong blockId, string annotationPlaneName)
        {
            return Native.AddRadialDimension(center, chordPoint, textPoint, normal, blockId, annotationPlaneName);
        }

        /// <summary>Adds a diametric dimension (a point on the circle to the opposite one) to the block and returns its handle.</summary>
        public static ulong AddDiametricDimension(Point3d chordPoint, Point3d farChordPoint, Point3d textPoint, Vector3d normal, ulong blockId, string annotationPlaneName)
        {
            return Native.AddDiametricDimension(chordPoint, farChordPoint, textPoint, normal, blockId, annotationPlaneName);
        }

        /// <summary>Keeps the name of the host-modeller file the document came from in its drawing.</summary>
        public static void SaveInventorName(string fileName, System.Guid documentGuid)
        {
            Native.SaveInventorName(fileName, documentGuid);
        }

        /// <summary>The point moved along the plane's normal onto the plane.</summary>
        public static Point3d PointProjectToPlane(Point3d point, BoundedPlane plane)
        {
            Vector3d normal = plane.directionU.crossProduct(plane.directionV).normal();
            return point - normal * normal.dotProduct(point - plane.pointOnPlane);
        }

        public static Point3d PointProjectToPlane(Point3d point, FreewayAnnotationPlane plane)
        {
            return PointProjectToPlane(point, plane.Location);
        }

        public static bool IsEdgeClosed(TagIdType edgeId)
        {
            return Native.IsEdgeClosed(edgeId.Primary(), edgeId.Secondary());
        }

        public static bool IsEdgeProjectionLinear(FreewayOccurrencePath path, TagIdType edgeId, BoundedPlane plane)
        {
            return Native.IsEdgeProjectionLinear(path, edgeId.Primary(), edgeId.Secondary(), plane);
        }

        public static bool IsEdgeProjectionCircular(FreewayOccurrencePath path, TagIdType edgeId, BoundedPlane plane)
        {
            return Native.IsEdgeProjectionCircular(path, edgeId.Primary(), edgeId.Secondary(), plane);
        }

        /// <summary>The circle the edge projects to on the plane, or null.</summary>
        public static CircArc3d GetProjectedCircle(FreewayOccurrencePath path, TagIdType edgeId, BoundedPlane plane)
        {
            return Native.GetProjectedCircle(path, edgeId.Primary(), edgeId.Secondary(), plane);
        }

        public static bool Is2EdgesProjectionColinear(FreewayOccurrencePath path1, TagIdType edgeId1, FreewayOccurrencePath path2, TagIdType edgeId2, BoundedPlane plane)
        {
            return Native.AreEdgeProjectionsColinear(path1, edgeId1.Primary(), edgeId1.Secondary(), path2, edgeId2.Primary(), edgeId2.Secondary(), plane);
        }

        public static bool Is2EdgesProjectionParallel(FreewayOccurrencePath path1, TagIdType edgeId1, FreewayOccurrencePath path2, TagIdType edgeId2, BoundedPlane plane)
        {
            return Native.AreEdgeProjectionsParallel(path1, edgeId1.Primary(), edgeId1.Secondary(), path2, edgeId2.Primary(), edgeId2.Secondary(), plane);
        }

        public static bool Is2CirclesProjectionConcentric(FreewayOccurrencePath path1, TagIdType edgeId1, FreewayOccurrencePath path2, TagIdType edgeId2, BoundedPlane plane)
        {
            return Native.AreCircleProjectionsConcentric(path1, edgeId1.Primary(), edgeId1.Secondary(), path2, edgeId2.Primary(), edgeId2.Secondary(), plane);
        }

        /// <summary>Whether the two circles' projections give a height between them.</summary>
        public static bool Is2CirclesForHeight(FreewayOccurrencePath path1, TagIdType edgeId1, FreewayOccurrencePath path2, TagIdType edgeId2, BoundedPlane plane)
        {
            return Native.AreCirclesForHeight(path1, edgeId1.Primary(), edgeId1.Secondary(), path2, edgeId2.Primary(), edgeId2.Secondary(), plane);
        }

        /// <summary>Whether the edges' projections onto the plane can be dimensioned there.</summary>
        public static bool IsProjectionSensible(List<FreewayOccurrencePath> paths, List<TagIdType> edgeIds, BoundedPlane plane)
        {
            return Native.IsProjectionSensible(paths, edgeIds, plane);
        }

        public static bool IsTwoEdgesCoLinear(TagIdType edgeId1, FreewayOccurrencePath path1, TagIdType edgeId2, FreewayOccurrencePath path2)
        {
            return Native.AreEdgesColinear(edgeId1.Primary(), edgeId1.Secondary(), path1, edgeId2.Primary(), edgeId2.Secondary(), path2);
        }

        public static bool IsTwoArcsConcyclic(TagIdType edgeId1, FreewayOccurrencePath path1, TagIdType edgeId2, FreewayOccurrencePath path2)
        {
            return Native.AreArcsConcyclic(edgeId1.Primary(), edgeId1.Secondary(), path1, edgeId2.Primary(), edgeId2.Secondary(), path2);
        }

        private static class Native
        {
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool LoadDocument([MarshalAs(UnmanagedType.IUnknown)] FreewayDocument document, string fileName, [MarshalAs(UnmanagedType.U1)] bool skipAppAttributes, [MarshalAs(UnmanagedType.IUnknown)] FreewayStatus status, [MarshalAs(UnmanagedType.U1)] bool fromAddIn);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool SaveDocument([MarshalAs(UnmanagedType.IUnknown)] FreewayDocument document, string fileName, [MarshalAs(UnmanagedType.U1)] bool isSaveAs, [MarshalAs(UnmanagedType.IUnknown)] FreewayStatus status);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] internal static extern void LoadCurves(string fileName, [MarshalAs(UnmanagedType.IUnknown)] object curves, [MarshalAs(UnmanagedType.IUnknown)] Plane plane, [MarshalAs(UnmanagedType.IUnknown)] FreewayStatus status);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] internal static extern void LoadSolids(string fileName, [MarshalAs(UnmanagedType.IUnknown)] ComponentInstance target, [MarshalAs(UnmanagedType.IUnknown)] object instanceBodies, [MarshalAs(UnmanagedType.IUnknown)] object bodies, [MarshalAs(UnmanagedType.IUnknown)] FreewayStatus status);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Has2DGeometry(string fileName);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool Has3DGeometry(string fileName);
            [DllImport(Module1.NativeModule)] internal static extern ulong AppendBodyToBlock(int bodyPrimary, int bodySecondary, ulong blockHandle, [MarshalAs(UnmanagedType.U1)] bool surfaceBody);
            [DllImport(Module1.NativeModule)] internal static extern void SetBlockTransform(ulong blockReferenceHandle, double[] transform);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] internal static extern ulong AddLinearDimension(Point3d point1, Point3d point2, Point3d textPoint, Vector3d alignment, ulong blockId, string annotationPlaneName);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] internal static extern ulong AddAngularDimension(Point3d line1Start, Point3d line1End, Point3d line2Start, Point3d line2End, Point3d textPoint, Vector3d normal, ulong blockId, string annotationPlaneName);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] internal static extern ulong AddRadialDimension(Point3d center, Point3d chordPoint, Point3d textPoint, Vector3d normal, ulong blockId, string annotationPlaneName);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] internal static extern ulong AddDiametricDimension(Point3d chordPoint, Point3d farChordPoint, Point3d textPoint, Vector3d normal, ulong blockId, string annotationPlaneName);
            [DllImport(Module1.NativeModule, CharSet = CharSet.Unicode)] internal static extern void SaveInventorName(string fileName, System.Guid documentGuid);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsEdgeClosed(int edgePrimary, int edgeSecondary);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsEdgeProjectionLinear([MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path, int edgePrimary, int edgeSecondary, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsEdgeProjectionCircular([MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path, int edgePrimary, int edgeSecondary, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.IUnknown)] internal static extern CircArc3d GetProjectedCircle([MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path, int edgePrimary, int edgeSecondary, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AreEdgeProjectionsColinear([MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path1, int edge1Primary, int edge1Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path2, int edge2Primary, int edge2Secondary, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AreEdgeProjectionsParallel([MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path1, int edge1Primary, int edge1Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path2, int edge2Primary, int edge2Secondary, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AreCircleProjectionsConcentric([MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path1, int edge1Primary, int edge1Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path2, int edge2Primary, int edge2Secondary, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AreCirclesForHeight([MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path1, int edge1Primary, int edge1Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path2, int edge2Primary, int edge2Secondary, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsProjectionSensible([MarshalAs(UnmanagedType.IUnknown)] object paths, [MarshalAs(UnmanagedType.IUnknown)] object edgeIds, [MarshalAs(UnmanagedType.IUnknown)] BoundedPlane plane);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AreEdgesColinear(int edge1Primary, int edge1Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path1, int edge2Primary, int edge2Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path2);
            [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AreArcsConcyclic(int edge1Primary, int edge1Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path1, int edge2Primary, int edge2Secondary, [MarshalAs(UnmanagedType.IUnknown)] FreewayOccurrencePath path2);
        }
    }
}
