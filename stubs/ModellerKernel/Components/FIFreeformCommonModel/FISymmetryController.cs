// Stand-in for the modeller's freeform-modelling kernel: making a body symmetric about a mirror plane.
// The kernel is not here (see FICurveNetController): it keeps the mirror plane it is given, finds no
// candidate planes or symmetric edges, and changes nothing.
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel
{
    public class FISymmetryController : FICurveNetController
    {
        public void SetPlane(ValueType origin, ValueType normal, ValueType u, ValueType v)
        {
            mMirrorOrigin = (Point3d)origin;
            mMirrorNormal = (Vector3d)normal;
            mMirrorU = (Vector3d)u;
            mMirrorV = (Vector3d)v;
            mHasMirrorPlane = true;
        }

        /// <summary>Takes the plane as the mirror plane, giving it in-plane directions u and v.</summary>
        public bool SetWorkPlaneByPlane(ValueType origin, ValueType normal, ref Vector3d u, ref Vector3d v)
        {
            Vector3d n = ((Vector3d)normal).normal();
            u = n.perpVector().normal();
            v = n.crossProduct(u);
            SetPlane(origin, n, u, v);
            return true;
        }

        /// <summary>Sorts the body's edges by how they sit to the mirror plane; no edges here.</summary>
        public void DetectSymmetry(ref List<TagIdType> haveSiblings, ref List<TagIdType> selfSymmetric, ref List<TagIdType> onPlane, ref List<TagIdType> notSymmetric)
        {
            haveSiblings = new List<TagIdType>();
            selfSymmetric = new List<TagIdType>();
            onPlane = new List<TagIdType>();
            notSymmetric = new List<TagIdType>();
        }

        public bool GetCandidatePlaneFromEdge(TagIdType edgeId, ref Point3d origin, ref Vector3d normal)
        {
            return false;
        }

        public void GetCandidatePlanes(List<Point3d> origins, List<Vector3d> normals)
        {
        }

        public bool GetCandidatePlaneFromEdgeOnPlane(TagIdType edgeId, ref Point3d origin, ref Vector3d normal)
        {
            return false;
        }

        public bool GetCandidatePlaneBetweenEdges(TagIdType edge1, TagIdType edge2, ref Point3d origin, ref Vector3d normal)
        {
            return false;
        }

        /// <summary>The corners of the plane cut to the body's extent; no body geometry here.</summary>
        public bool GetPlaneBoundary(Point3d origin, Vector3d normal, ref Point3d pt0, ref Point3d pt1, ref Point3d pt2, ref Point3d pt3)
        {
            return false;
        }

        public bool GetPlaneBoundary(ref Point3d pt0, ref Point3d pt1, ref Point3d pt2, ref Point3d pt3)
        {
            return false;
        }

        public bool CrossesPlane(TagIdType edgeId)
        {
            return false;
        }

        public bool LegalToTwinSymmetric(TagIdType thisEdge, TagIdType thatEdge)
        {
            return false;
        }

        public bool SetSymmetric(TagIdType edge1, TagIdType edge2)
        {
            return false;
        }

        public bool SetSelfSymmetric(TagIdType edgeId)
        {
            return false;
        }

        public bool SetOnPlane(TagIdType edgeId)
        {
            return false;
        }

        public bool ForceFaceSymmetry(TagIdType face1, TagIdType face2)
        {
            return false;
        }
    }
}
