// Stand-in for the modeller's kernel: the modelling kernel's entry points. The kernel is not here,
// so starting it has nothing to start.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIModeling
{
    public static class FIModelingUtil
    {
        public static void StartModeler()
        {
        }

        /// <summary>Adds the ids of the features that made the face (none: the kernel keeps no feature history here).</summary>
        public static void GetFeaturesFromFace(FreewayFace face, List<int> featureIds)
        {
        }

        /// <summary>The axis of the tagged cylindrical face, or null (the kernel holds no faces here).</summary>
        public static Line3d GetAxisFromFace(TagIdType faceTag)
        {
            return null;
        }

        /// <summary>
        /// The work plane sized to the model it sits in; the kernel holds no bodies to size it by, so
        /// it keeps its own size.
        /// </summary>
        public static BoundedPlane GetResizedBoundedPlane(FreewayDocument document, FreewayWorkPlane workPlane)
        {
            return workPlane.Location;
        }

        /// <summary>Adds the faces of the body that the kernel's last operation changed (none here: the kernel runs no operations).</summary>
        public static void GetLastAffectedFaces(Autodesk.Catalyst.Components.Body.Objects.Body body, List<Autodesk.Catalyst.Components.Body.Objects.Face> affectedFaces)
        {
        }

        /// <summary>The points where the tagged edges cross, or null (the kernel holds no edges here).</summary>
        public static List<Point3d> CreateWorkPoints(List<TagIdType> edgeTags, List<Matrix3d> transforms)
        {
            return null;
        }

        /// <summary>The point the first three planes share; (MaxValue, MaxValue, MaxValue) when they share none.</summary>
        public static Point3d CreateThreePlanesWorkPoint(List<BoundedPlane> planes)
        {
            Point3d none = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
            if (planes.Count < 3)
                return none;
            Vector3d n1 = planes[0].normal, n2 = planes[1].normal, n3 = planes[2].normal;
            double det = n1.dotProduct(n2.crossProduct(n3));
            if (System.Math.Abs(det) <= Tol.defaultTol.equalVector)
                return none;
            double d1 = n1.dotProduct(planes[0].pointOnPlane - Point3d.kOrigin);
            double d2 = n2.dotProduct(planes[1].pointOnPlane - Point3d.kOrigin);
            double d3 = n3.dotProduct(planes[2].pointOnPlane - Point3d.kOrigin);
            return Point3d.kOrigin + (n2.crossProduct(n3) * d1 + n3.crossProduct(n1) * d2 + n1.crossProduct(n2) * d3) / det;
        }

        /// <summary>The plane through the first three points, spanned from the first; null when they lie on a line.</summary>
        public static BoundedPlane GetThreePointsPlaneInfo(List<Point3d> points)
        {
            if (points.Count < 3)
                return null;
            Vector3d u = points[1] - points[0], w = points[2] - points[0];
            if (u.crossProduct(w).length() <= Tol.defaultTol.equalPoint * System.Math.Max(u.length(), w.length()))
                return null;
            return new BoundedPlane(points[0], u, w - u * (w.dotProduct(u) / u.dotProduct(u)));
        }

        /// <summary>
        /// The plane midway between the first two planes: between them when parallel, else the
        /// plane bisecting their angle through their common line.
        /// </summary>
        public static BoundedPlane CreateTwoPlanesWorkPlane(List<BoundedPlane> planes)
        {
            Vector3d n1 = planes[0].normal, n2 = planes[1].normal;
            if (n1.dotProduct(n2) < 0)
                n2 = -n2;
            Point3d middle = planes[0].Center + (planes[1].Center - planes[0].Center) * 0.5;
            if (!planes[0].isParallelTo(planes[1], Tol.defaultTol))
                middle = new Plane(planes[0].pointOnPlane, n1).Intersection(new Plane(planes[1].pointOnPlane, n2)).closestPointTo(middle);
            return new BoundedPlane(middle, (n1 + n2).normal());
        }

        /// <summary>The line the first two planes share; null when they are parallel.</summary>
        public static Line3d CreateTwoPlanesWorkAxisLine(List<BoundedPlane> planes)
        {
            if (planes.Count < 2 || planes[0].isParallelTo(planes[1], Tol.defaultTol))
                return null;
            return new Plane(planes[0].pointOnPlane, planes[0].normal).Intersection(new Plane(planes[1].pointOnPlane, planes[1].normal));
        }

        /// <summary>The axis from the first point to the second; null when they coincide.</summary>
        public static Line3d GetTwoPointsAxisInfo(List<Point3d> points)
        {
            if (points.Count < 2 || points[0].isEqualTo(points[1]))
                return null;
            return new Line3d(points[0], points[1]);
        }

        /// <summary>The plane through the point at right angles to the axis.</summary>
        public static BoundedPlane GetPointAxisPlaneInfo(Point3d point, Line3d axis)
        {
            return new BoundedPlane(point, axis.direction);
        }
    
        /// <summary>The kernel's history state of the document (a native pointer); there is no kernel here, so none.</summary>
        public static nint GetDeltaState(FreewayDocument document)
        {
            return 0;
        }

        /// <summary>Renumbers the features of the tagged body (old id by new id); no kernel bodies here.</summary>
        public static void UpdateFeatureID(TagIdType bodyTag, Dictionary<int, int> oldByNewIds)
        {
        }

        /// <summary>Records the occurrence path of the component and its drawing block reference; no kernel here.</summary>
        public static void AddOccurrencePathAndBlockRef(FreewayComponent component, FreewayOccurrencePath occurrencePath)
        {
        }

        /// <summary>Adds a named view of the document's current view under the name to the document, and returns it.</summary>
        public static FreewayNamedView CreateNamedView(FreewayDocument document, string name)
        {
            FreewayNamedView namedView = new FreewayNamedView(document, NamedViewCamera.NamedViewCamera_View, name, false);
            document.NamedViews.Add(namedView);
            return namedView;
        }

        /// <summary>
        /// Rebuilds the scene nodes of the bodies from the kernel's created, deleted and modified
        /// faces (the kernel and display are not here, so nothing is redrawn).
        /// </summary>
        public static void UpdateSceneNode(List<TagIdType> bodyIds, List<FreewayBody> bodies, List<long> facesCreated, List<long> facesDeleted, List<long> facesModified,
            object edgesCreated, object edgesDeleted, bool updateFaces, bool preview, object verticesCreated, object verticesDeleted)
        {
        }

        /// <summary>The tags of the faces the feature made on the body (none: the kernel holds no bodies).</summary>
        public static List<TagIdType> GetFeatureFacesFromBody(int featureId, TagIdType bodyId)
        {
            return new List<TagIdType>();
        }

        /// <summary>
        /// The faceted preview of a kernel body (a native pointer), added to the preview bodies by the
        /// caller; null: there is no kernel here to facet it.
        /// </summary>
        public static unsafe FreewayBody CreateFacetedBodyForPreview(FreewayDocument document, void* body, FreewayPreviewBodies previewBodies, bool flag)
        {
            return null;
        }
    }
}
