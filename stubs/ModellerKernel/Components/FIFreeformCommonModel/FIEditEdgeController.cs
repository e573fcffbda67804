// Stand-in for the modeller's freeform-modelling kernel: editing the shape points of a body's edges.
// The kernel is not here (see FICurveNetController): it finds no curve, so no point is moved, added
// or removed.
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel
{
    public class FIEditEdgeController : FICurveNetController
    {
        private bool mShapePointMode;

        public void SetShapePointMode(bool shapePointMode)
        {
            mShapePointMode = shapePointMode;
        }

        public void UnselectEdge(TagIdType edgeId)
        {
            mSelectedEdges.Remove(edgeId);
        }

        /// <summary>The edges the edit changed, and their count.</summary>
        public int GetChangedEdges(ref List<TagIdType> edges)
        {
            edges = new List<TagIdType>();
            return 0;
        }

        public bool IsPointNumChanged()
        {
            return false;
        }

        /// <summary>The index of the point being dragged, -1 for none.</summary>
        public int GetActivePointIndex()
        {
            return -1;
        }

        public bool CanBeStraightened()
        {
            return false;
        }

        /// <summary>The point at the fraction of the edge's length; 0 when the edge is not found.</summary>
        public int EvalByLength(TagIdType edgeId, double fract, ref Point3d evalPt)
        {
            return 0;
        }

        public bool NeedCurveReverse(TagIdType edgeId)
        {
            return false;
        }

        /// <summary>The faces at the point of the edge, and their count.</summary>
        public int GetFacesByPointIndex(ref TagIdType[] faceIds, int pointIndex, TagIdType edgeId)
        {
            faceIds = new TagIdType[0];
            return 0;
        }

        /// <summary>The faces at the point of the selected edge.</summary>
        public bool GetFacesByPointIndex(int pointIndex, ref TagIdType[] faceIds)
        {
            faceIds = new TagIdType[0];
            return false;
        }

        public void Straighten()
        {
        }

        public void SetDragPoint(int pointIndex, TagIdType edgeId)
        {
        }

        public void UpdateDragPoint(Point3d position)
        {
        }

        public void EndDragPoint(Point3d position)
        {
        }

        /// <summary>The index of the new point on the edge, -1 when none was added.</summary>
        public int InsertPoint(Point3d position, TagIdType edgeId)
        {
            return -1;
        }

        public bool RemovePoint(int pointIndex, TagIdType edgeId)
        {
            return false;
        }

        public bool SetEdgeToMerge(TagIdType edgeId)
        {
            return false;
        }

        public bool SetPickPoint(Point3d point)
        {
            return false;
        }

        public bool DoMerge(int mergeType)
        {
            return false;
        }

        public bool GetMirroredPoint(TagIdType edgeId, int pointIndex, ref TagIdType mirroredEdgeId, ref ValueType mirroredPoint, ref int mirroredPointIndex)
        {
            return false;
        }

        /// <summary>
        /// The freeform kernel makes preview bodies of the patches around the dragged point into
        /// previewBodies; it is not here, so none are made (false).
        /// </summary>
        public bool CreatePatchPreviewBodies(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayPreviewBodies previewBodies, bool forDrag)
        {
            return false;
        }
    }
}
