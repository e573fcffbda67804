/*
 * Wraps a planarize-curve controller in a multi-body modification request. Callers load a body and
 * edge, set the plane, fitting method and view direction, choose an action with SetActionType and
 * then call Execute, which either writes the body through the controller or, on commit, drops the
 * controller and cached ids. The cached body and edge ids keep the same selection from being sent
 * twice. The symmetry flag is also kept here, so a controller created later still receives it.
 */
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.Components;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Core.Math;
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// A request to planarize a 3D curve-net curve
    /// </summary>
    public class FIPlanarizeRequest : FIMultiBodyModificationRequest
    {
        private bool mCommittingStep = false;
        private bool mContexStarted = false;
        /// <summary>
        /// Preview has no case in Execute, so until another action is set, Execute falls to the
        /// default branch and does nothing.
        /// </summary>
        private EPlanarizeActionType mActionType = EPlanarizeActionType.Preview;
        /// <summary>
        /// The edge and body ids cache the last selection, so the setters below skip calls to the
        /// controller when the same id arrives again.
        /// </summary>
        private FITag.TagIdType mEdgeId = null;
        private FITag.TagIdType mBodyId = null;
        private FIFreeformCommonModel.FIPlanarizeCurveController mPlanarizeController = null;
        /// <summary>
        /// Starts on, so each body loaded by SetEditBody respects symmetry unless
        /// RespectSymmetry(false) was called first.
        /// </summary>
        private bool mSymmetryOn = true;
  
        /// <summary>
        /// Constructor
        /// </summary>
        public FIPlanarizeRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bPreview):base(gcDocument, gcComponent, bPreview)
        {
            try
            {
                mPlanarizeController = new FIFreeformCommonModel.FIPlanarizeCurveController();
            }
            catch
            {
                // The caller never gets an object to dispose when the constructor fails, so base
                // resources are released here before the exception is rethrown.
                base.Dispose(true); 
                throw;
            }
        }

        public static bool StartupAliasServer()
        {
            return FIFreeformCommonModel.FICurveNetController.StartupAliasServer();
        }

        /// <summary>
        /// Implementation of the command processing for the body modification request.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            switch (this.mActionType)
            {
                // Applying a sub-context has no effect in this request.
                case EPlanarizeActionType.ApplySubContext:
                    {

                    }
                    break;
                case EPlanarizeActionType.UpdateBody:
                    {
                        // A failed write does not throw; it adds a generic edit-edge error to the
                        // status the caller passed in, and the request stays usable.
                        if (mPlanarizeController.WriteBody(false) == false)
                        {
                            status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_EDIT_EDGE_GENERIC));
                        }

                       
                    }
                    break;
                case EPlanarizeActionType.CommitStep:
                    {
                        // Commit releases the controller and clears both ids. The next SetEditBody
                        // then builds a new controller and sends it the body again, because a null
                        // mBodyId never equals a non-null tag.
                        if (mPlanarizeController != null)
                        {
                            
                            mEdgeId = null;
                            mBodyId = null;
                            mPlanarizeController = null;
                        }
                    }
                    break;
                
                default:
                    break;
            }
        }

        /// <summary>
        /// Called when the edge being edited changes. The new edge is set on the controller and selected.
        /// </summary>
        /// <param name="edgeId">Id of the edge to edit</param>
        public void SetEditEdge(FITag.TagIdType edgeId)
        {
            if (edgeId != null)
            {
                // Reselecting the current edge is a no-op; otherwise the edge is set on the
                // controller before it is selected.
                if (mEdgeId != edgeId)
                {
                    mEdgeId = edgeId;
                    mPlanarizeController.SetEdge(edgeId);

                    mPlanarizeController.SelectEdge(mEdgeId);
                }
          
            }
        }

        /// <summary>
        /// Called when the body being modified changes.
        /// </summary>
        /// <param name="body">The body to edit</param>
        public void SetEditBody(FreewayBody body)
        {
            // Bodies without a tag are ignored, leaving the current body and controller unchanged.
            if (body.Tag != null)
            {
                // Recreates the controller after a CommitStep has dropped it.
                if (mPlanarizeController == null)
                {
                    mPlanarizeController = new FIFreeformCommonModel.FIPlanarizeCurveController();
                }

                if (body.Tag != mBodyId)
                {
                    mBodyId = body.Tag;
                    mPlanarizeController.SetFreewayBody(body);
                    // Symmetry is reapplied only when a different body is loaded, so every new
                    // body picks up the stored flag.
                    mPlanarizeController.RespectSymmetry(mSymmetryOn);
                }
            }
        }

        /// <summary>
        /// Call to set that the next step is an update step and not a preview or commit
        /// </summary>
        public void SetCommitState(bool committtingStep)
        {
            mCommittingStep = committtingStep;
        }

        public void SetPlaneNormal(System.ValueType normal)
        {
            mPlanarizeController.SetPlaneNormal(normal);
        }
        public void SetPointOnPlane(System.ValueType pt)
        {
            mPlanarizeController.SetPointOnPlane(pt);
        }

        public void SetPlanarizeMethod(bool bBestFit)
        {
            mPlanarizeController.SetPlanarizeMethod(bBestFit);
        }

        public void SetViewDirection(System.ValueType dir)
        {
            mPlanarizeController.SetViewDirection(dir);
        }

        public new void SetActionType(EPlanarizeActionType at)
        {
            mActionType = at;
        }

        public bool HasMirrorPlane()
        {
            return mPlanarizeController.HasMirrorPlane();
        }

        public void GetMirrorPlane(ref Point3d origin, ref Vector3d normal, ref Vector3d u, ref Vector3d v)
        {
            mPlanarizeController.GetMirrorPlane(ref origin, ref normal, ref u, ref v);
        }

        public void RespectSymmetry(bool onOff)
        {
            // The flag is stored even when no controller exists, so SetEditBody can apply it to
            // the next controller.
            if (mPlanarizeController != null)
            {
                mPlanarizeController.RespectSymmetry(onOff);
            }
            mSymmetryOn = onOff;
        }

        public bool IsSymmetryOn()
        {
            return mSymmetryOn;
        }

        public FIFreeformCommonModel.FIPlanarizeCurveController GetCurveNetController()
        {
            return mPlanarizeController;
        }

        public void GetMirrorEdges(FreewayBody body, FITag.TagIdType seedEdgeId, ref HashSet<FITag.TagIdType> mirrorEdges)
        {
            // Mirror edges are only looked up for the body that is currently loaded; for any other
            // body, mirrorEdges is returned unchanged.
            if (body.Tag == mBodyId)
            {
                FIPlanarizeCurveController controller = mPlanarizeController;
                if (controller != null)
                {
                    // The controller also reports a single mirror edge and a mirrored flag, but
                    // these locals are discarded and only the set reaches the caller.
                    FITag.TagIdType oMirrorEdge = null;
                    int nMirroredFlag = 0;
                    controller.GetMirroredEdges(seedEdgeId, ref oMirrorEdge, ref mirrorEdges, ref nMirroredFlag);
                }
            }
        }

        public void UnselectAllEdges()
        {
            mPlanarizeController.UnselectAllEdges();
        }


        public bool GetEdgePoints(FITag.TagIdType edgeId, ref ValueType[] pts, ref int[] ptsId)
        {
            return mPlanarizeController.GetEdgePoints(edgeId, ref pts, ref ptsId);
        }

        public void OnUndoRedo(FITag.TagIdType idTxnBody)
        {
            if (idTxnBody != null && mPlanarizeController != null)
            {
                // After an undo or redo, the transaction's body id is adopted and the edge is
                // cleared, so the next SetEditEdge reselects an edge even if its id has not
                // changed.
                mBodyId = idTxnBody;
                mEdgeId = null;
                mPlanarizeController.OnUndoRedo(idTxnBody);
            }
        }


    };
};
