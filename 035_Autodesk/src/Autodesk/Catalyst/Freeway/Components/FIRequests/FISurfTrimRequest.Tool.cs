using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The constructor and tool members the request calls, and the imprint members
    // 133's trim command calls (DeleteUCSurfTrim, GetSameGroupFaces). The tool body itself is the
    // kernel's (the lost native half): the kernel stand-in builds none.
    public partial class FISurfTrimRequest
    {
        public FISurfTrimRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            mBlankBodiesToConsider = new Dictionary<TagIdType, FreewayOccurrencePath>();
            mFaceSignatures = new Dictionary<Point3d, TagIdType>();
            mBodyPathMap = new Dictionary<TagIdType, FreewayOccurrencePath>();
            mToolCurves = new List<Curve3d>();
        }

        /// <summary>
        /// Builds the plane or wire tool as a kernel body in mToolBody; a tool the kernel could not
        /// build leaves mToolBody null and an error in the status.
        /// </summary>
        private unsafe void BuildTrimToolBody(ref FreewayStatus gcStatus)
        {
            if (mToolType == TrimToolType.kTrimWithWireBody)
            {
                FIBody wireBody = null;
                FIFeatureUtil.CreateWireBody(mToolCurves, mToolCurvesClosed, ref wireBody);
                mToolBody = wireBody == null ? null : (global::BODY*)wireBody.GetBody();
            }
            else
            {
                mToolBody = (global::BODY*)CSFreewayFeatureModifier.CreateSheetBodyFromPlane(mToolPlane, mToolTransform);
            }
            if (mToolBody == null)
            {
                gcStatus.AddStatusCode(new FreewayErrorCode(""));
            }
        }

        /// <summary>
        /// Drops every tool given so far: the built tool body is freed, the curves, faces, body and
        /// plane are forgotten.
        /// </summary>
        private unsafe void ClearToolData()
        {
            if (mToolBody != null)
            {
                CSFreewayFeatureModifier.DeleteBodyFromMemoryDB(mToolBody);
                mToolBody = null;
            }
            mToolCurves.Clear();
            mToolSurfaceBody = null;
            mToolFace = null;
            mToolPlane = null;
        }

        /// <summary>Frees the kernel's trim feature of the first (imprint) step, if one is held.</summary>
        public unsafe void DeleteUCSurfTrim()
        {
            if (mSurfTrim != null)
            {
                Module1.DeleteUCSurfTrim(mSurfTrim);
                mSurfTrim = null;
            }
        }

        /// <summary>
        /// Adds the faces the imprint put in the same region as the face (the face among them); with
        /// no imprint held nothing is added.
        /// </summary>
        public unsafe void GetSameGroupFaces(TagIdType faceId, ref List<TagIdType> sameGroupFaces)
        {
            if (mSurfTrim == null)
                return;
            void* face = FITagUtil.FIGetFaceFromTag(faceId);
            int count = Module1.GetSurfTrimSameGroupFaceCount(mSurfTrim, face);
            for (int i = 0; i < count; i++)
            {
                sameGroupFaces.Add(FITagUtil.FIGetEntityTag(Module1.GetSurfTrimSameGroupFace(mSurfTrim, face, i)));
            }
        }
    }
}
