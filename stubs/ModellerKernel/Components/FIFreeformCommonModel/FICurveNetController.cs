// Stand-in for the modeller's freeform-modelling kernel (the curve-network editing of a body's edges,
// served by a native alias server). That kernel is not here: the server does not start, the controller
// keeps what it is told (body, selected edges, mirror plane) and finds no edge geometry.
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel
{
    public class FICurveNetController
    {
        protected FreewayBody mBody;
        protected readonly HashSet<TagIdType> mSelectedEdges = new HashSet<TagIdType>();
        protected bool mRespectSymmetry;
        protected bool mHasMirrorPlane;
        protected Point3d mMirrorOrigin;
        protected Vector3d mMirrorNormal, mMirrorU, mMirrorV;

        /// <summary>Starts the native alias server; it is not here, so it does not start.</summary>
        public static bool StartupAliasServer()
        {
            return false;
        }

        public void SetFreewayBody(FreewayBody body)
        {
            mBody = body;
            mSelectedEdges.Clear();
        }

        public void RespectSymmetry(bool onOff)
        {
            mRespectSymmetry = onOff;
        }

        public bool HasMirrorPlane()
        {
            return mHasMirrorPlane;
        }

        public void GetMirrorPlane(ref Point3d origin, ref Vector3d normal, ref Vector3d u, ref Vector3d v)
        {
            origin = mMirrorOrigin;
            normal = mMirrorNormal;
            u = mMirrorU;
            v = mMirrorV;
        }

        /// <summary>Writes the edited curve network back into the body; without the kernel there is nothing to write.</summary>
        public bool WriteBody(bool final)
        {
            return false;
        }

        /// <summary>Reloads the body after undo or redo; the edge selection goes.</summary>
        public void OnUndoRedo(TagIdType bodyId)
        {
            mSelectedEdges.Clear();
        }

        public void SelectEdge(TagIdType edgeId)
        {
            mSelectedEdges.Add(edgeId);
        }

        public void UnselectAllEdges()
        {
            mSelectedEdges.Clear();
        }

        /// <summary>The edge's shape points; the kernel holds no curves here.</summary>
        public bool GetEdgePoints(TagIdType edgeId, ref ValueType[] pts, ref int[] ptsId)
        {
            return false;
        }

        /// <summary>The edge's mirror across the mirror plane; none without the kernel.</summary>
        public bool GetMirroredEdges(TagIdType edgeId, ref TagIdType mirroredEdgeId, ref HashSet<TagIdType> extraEdges, ref int mirrorType)
        {
            return false;
        }
    }
}
