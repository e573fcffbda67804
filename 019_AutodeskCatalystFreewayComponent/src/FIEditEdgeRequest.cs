using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Diagnostics;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    //! Tracks the data for a freeform edit session
    public class FIEditEdgeRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Doubles as a mode flag: a value of zero or below marks low-resolution preview, and
        /// SetPreviewResolution then leaves it unchanged.
        /// </summary>
        private int mPreviewResolution;
        private bool mCommittingStep = false;
        bool mbShapePointMode = false;
        bool mFirstPatchPreview = false;
        bool mSymmetryOn = true;
        Components.FITag.TagIdType mEdgeId = null;
        Components.FITag.TagIdType mBodyId = null;
        FIEditEdgeRequestData mData = null;
        PlugIns.Objects.FreewayPreviewBodies mBodiesForPatchPreview = null;
        Node mNodeForPatchPreview = null;
        /// <summary>
        /// Filled only on the first patch preview of a drag and emptied when the drag completes;
        /// while it holds entries, those faces are drawn with zero opacity.
        /// </summary>
        Dictionary<FreewayFace, double> mFaceOpacityMap;  // Used to restore opacity value after the edit operation is done.
        private FIEditEdgeController mEditEdgeController;

        //! Constructor
        public FIEditEdgeRequest(PlugIns.Objects.FreewayDocument gcDocument,
            PlugIns.Objects.FreewayComponent gcComponent, bool bPreview,
            int patchPreviewFlag)
            : base(gcDocument, gcComponent, bPreview)
        {
            mPreviewResolution = patchPreviewFlag;
            {
                try
                {
                    mFaceOpacityMap = new Dictionary<FreewayFace, double>();

                    // Construct the C++ side of the FIEditEdgeRequest.
                    mEditEdgeController = new FIEditEdgeController();
                }
                catch
                {
                    // Dispose before the exception unwinds the stack so that promoted-to-stack 
                    // objects still live at their constructor are destructed.
                    base.Dispose(true);
                    throw;
                }
            }
        }

        //! Startup the local alias server
        public static bool StartupAliasServer()
        {
            return FICurveNetController.StartupAliasServer();
        }

        //! Sets the state of commit request.
        public void SetCommitState(bool committtingStep)
        {
            mCommittingStep = committtingStep;
        }

        //! Used to set input data for an edit operation
        public void SetRequestData(FIEditEdgeRequestData data)
        {
            mData = data;
        }

        //! This methods goes to the C++ side & mark all the edges of the current body for Shape Point mode
        public void SetShapePointMode(bool shapePointMode)
        {
            mbShapePointMode = shapePointMode;
            FIEditEdgeController edgeController = mEditEdgeController;
            if (null != edgeController)
                edgeController.SetShapePointMode(shapePointMode);
        }

        //! Checks if we're in "shape point" display mode
        public bool IsShapePointMode()
        {
            return mbShapePointMode;
        }

        //! Sets the resolution variable for patch preview
        public void SetPreviewResolution(int resolution)
        {
            // Only a positive value is replaced, so once the constructor gets zero or a negative
            // flag, the resolution stays fixed for the whole request.
            if (0 < mPreviewResolution) // will not set resolution when in low resolution preview mode
                mPreviewResolution = resolution;
        }

        //! Gets the resolution variable for patch preview
        public int GetPreviewResolution()
        {
            return mPreviewResolution;
        }

        //! Updates the edge to be modified
        public void UpdateEdge(Components.FITag.TagIdType edgeId)
        {
            if (edgeId != null)
                mEdgeId = edgeId;
        }

        //! Selects the edge to be modified - used during data generation
        public void SelectEdge(Components.FITag.TagIdType edgeId)
        {
            // Reselecting the current edge does nothing; any other edge first clears every
            // selection on the controller, so only one edge is selected at a time.
            if ((edgeId != null) && (mEdgeId != edgeId))
            {
                mEditEdgeController.UnselectAllEdges();
                mEdgeId = edgeId;
                mEditEdgeController.SelectEdge(edgeId);
            }
        }

        //! Unselects the edge
        public void UnselectEdge(Components.FITag.TagIdType edgeId)
        {
            // If no edge is selected, nothing is sent to the controller, even when a valid id is
            // passed in.
            if (edgeId == null || mEdgeId == null)
                return; // no edge seleced

            mEditEdgeController.UnselectEdge(edgeId);
            mEdgeId = null;
        }

        //! Sets the body to be edited
        public void SetEditBody(PlugIns.Objects.FreewayBody body)
        {
            if (body == null)
            {
                mBodyId = null;
            }
            else
            {
                // The controller is created again here because it may be gone by now; a later call
                // would otherwise dereference null.
                if (mEditEdgeController == null)
                    mEditEdgeController = new FIEditEdgeController();

                // The controller is rebound only when the body changes, and symmetry is applied
                // again because a newly bound body does not keep the earlier setting.
                if (body.Tag != mBodyId)
                {
                    mBodyId = body.Tag;
                    mEditEdgeController.SetFreewayBody(body);
                    mEditEdgeController.RespectSymmetry(mSymmetryOn);
                }
            }
        }

        //! This functions returns the controller of the edited curve network
        public FIEditEdgeController GetCurveNetController()
        {
            return mEditEdgeController;
        }

        //! This functions returns the points associated with this edge
        public bool GetEdgePoints(Components.FITag.TagIdType edgeId, ref ValueType[] pts, ref int[] ptsId)
        {
           return mEditEdgeController.GetEdgePoints(edgeId, ref pts, ref ptsId);
        }

        //! Returns changed edges, edges are changed only if its edit request data are not uploaded on nurbs model
        public bool GetChangedEdges(ref List<Components.FITag.TagIdType> edges)
        {
            // Any nonzero result from the controller counts as success.
            byte val = (mEditEdgeController.GetChangedEdges(ref edges) == 0) ? (byte)0 : (byte)1;
            return (val != 0);
        }

        //! Returns true if points on the edge has changed
        public bool IsPointNumChanged()
        {
            return mEditEdgeController.IsPointNumChanged();
        }

        //! This function gets the Index of the active point on the curve
        public int GetActivePointIndex()
        {
            return mEditEdgeController.GetActivePointIndex();
        }

        //! Check if a curve can be straightened
        public bool CanEdgeBeStraightened()
        {
            return (mEditEdgeController.CanBeStraightened());
        }

        //! Evaluate a point on the curve on the basis of fract
        public int EvalByLength(Components.FITag.TagIdType edgeId, double fract, ref Point3d evalPt)
        {
            return mEditEdgeController.EvalByLength(edgeId, fract, ref evalPt);
        }

        //! Returns true if the curve needs to be flipped
        public bool NeedCurveReverse(Components.FITag.TagIdType edgeId)
        {
            return mEditEdgeController.NeedCurveReverse(edgeId);
        }

        //! Execute command for this request. May be called one or more times in the forward or reverse direction.
        public override void Execute(ref PlugIns.Objects.FreewayStatus status)
        {
            // With no request data or no controller, Execute does nothing and adds no status code.
            if (mData != null && mEditEdgeController != null)
            {
                bool res = true;
                try
                {
                    // If the request returns false, the method returns at once; the finally block
                    // still adds the warning before the return takes effect.
                    res = mData.ExecuteRequest(this);
                    if (!res)
                        return;
                }
                catch(Exception e)
                {
                    string strError = string.Format("compute failed (EditEdge) unhandled exception: {0}", e.Message);
                    Trace.WriteLine(strError);
                    // An exception is logged and turned into a warning; it does not propagate, and
                    // the code goes on to the write-body step below.
                    res = false;
                }
                finally
                {
                    if (!res)
                    {
                        status.AddStatusCode(new FreewayWarningCode(FreewayStatusCodes.FWY_ERROR_EDIT_EDGE_GENERIC));
                    }
                }

                // The body is not written while a point is added at the end, a point is dragged or the body is split
                bool addPointAtEnd = false;
                FIEditEdgeAddPointRequestData addData = mData as FIEditEdgeAddPointRequestData;
                if (addData != null)
                    addPointAtEnd = addData.m_IsAddPointAtEnd;

                bool dragging = false;
                FIEditEdgeMovePointRequestData moveData = mData as FIEditEdgeMovePointRequestData;
                if (moveData != null)
                    dragging = (moveData.mState == EditEdgeMovePointState.Begun || moveData.mState == EditEdgeMovePointState.Modifying);

                bool splitting = mData is FIEditEdgeSplitBodyRequestData;

                // The body is written only after a finished edit, so a drag in progress, a point
                // added at the end or a split leaves the stored body as it was.
                if (!addPointAtEnd && !dragging && !splitting)
                {
                    try
                    {
                        res = mEditEdgeController.WriteBody(false);
                    }
                    catch (Exception)
                    {
                        res = false;
                    }
                    if (!res)
                    {
                        // A failed write is reported as an error, while a failed request step is
                        // reported only as a warning.
                        status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_EDIT_EDGE_GENERIC));
                    }
                }
            }
        }

        //! This function is called after each Execute().  Used to update the GUI
        public override void UpdateUI(PlugIns.Objects.FreewayStatus status)
        {
            // Draw patch preview
            FIEditEdgeMovePointRequestData data = mData as FIEditEdgeMovePointRequestData;
            if (data != null)
            {
                // Preview patches are drawn only after a Modifying step has built preview bodies
                // successfully; the Begun step has none yet.
                if (mBodiesForPatchPreview != null && mBodiesForPatchPreview.Count > 0)
                {
                    // On the first preview of a drag, the faces touching the dragged point, and
                    // those touching its mirror, are hidden so that the preview patches can be
                    // seen in their place.
                    if (mFirstPatchPreview)
                    {
                        mFirstPatchPreview = false;

                        FreewayBody fwyOriginalBody = (FreewayBody)GetFreewayDocument().GetBodyFromTag(this.mBodyId);

                        Components.FITag.TagIdType[] faceIds = null;
                        if (GetFacesByPointIndex(data.mEditPointId, ref faceIds))
                        {
                            foreach (Components.FITag.TagIdType faceId in faceIds)
                            {
                                FreewayFace face = fwyOriginalBody.GetFaceFromTag(faceId) as FreewayFace;
                                // Add throws on a duplicate key, so this assumes the controller
                                // gives each face only once.
                                mFaceOpacityMap.Add(face, face.Opacity);
                                face.Opacity = 0.0f; // Set to invisible
                            }
                        }

                        // Compute mirror counterpart face of the old face (if exist)
                        Components.FITag.TagIdType twinEdgeId = null;
                        ValueType newMovePointPos = null;
                        int mirroredPointIndex = -1;
                        if (GetMirroredPoint(mEdgeId, data.mEditPointId, ref twinEdgeId, ref newMovePointPos, ref mirroredPointIndex))
                        {
                            faceIds = null;
                            if (mEditEdgeController.GetFacesByPointIndex(ref faceIds, mirroredPointIndex, twinEdgeId) != 0)
                            {
                                foreach (Components.FITag.TagIdType faceId in faceIds)
                                {
                                    FreewayFace face = fwyOriginalBody.GetFaceFromTag(faceId) as FreewayFace;
                                    // The mirrored faces can overlap faces already hidden, and
                                    // storing one again would overwrite its saved opacity with 0.
                                    if (false == mFaceOpacityMap.ContainsKey(face))
                                    {
                                        mFaceOpacityMap.Add(face, face.Opacity);
                                        face.Opacity = 0.0f; // Set to invisible
                                    }
                                }
                            }
                        }
                    }

                    // The old node is removed before the new one is drawn, so that only one
                    // preview node stays in the group.
                    RemovePreviewPatches();
                    DrawPreviewPatches();
                }

                // Restore the opacity value of all faces
                if (data.mState == EditEdgeMovePointState.Completed)
                {
                    RemovePreviewPatches();

                    foreach (KeyValuePair<FreewayFace, double> entry in mFaceOpacityMap)
                    {
                        entry.Key.Opacity = (float)entry.Value;
                    }

                    mFaceOpacityMap.Clear();
                }
            }

            base.UpdateUI(status);
        }

        //! Function wraps a call to mData.WouldChangeNumberOfPoints().
        public bool WouldChangeNumberOfPoints()
        {
            return (mData.WouldChangeNumberOfPoints());
        }

        //! Executes the StraightenEdge request 
        public bool ExecuteStraightenEdge(FIEditEdgeStraightenRequestData data)
        {
            mEditEdgeController.Straighten();
            return true;
        }

        //! Executes the SplitBody request 
        public bool ExecuteSplitBody(FIEditEdgeSplitBodyRequestData data)
        {
            bool res = true;
            // do splitting
            if (FIAliasUtility.HasPeriodicFacesConnected(data.mEd1))
            {
                FreewayDocument fwyDoc = GetFreewayDocument();
                // creating track objects before actual plitting.
                EntitiesTracker entTracker = null;
                if (data.mEd2 != null)
                {
                    entTracker = new EntitiesTracker(fwyDoc);
                    entTracker.CreateTrackInstEnt(data.mEd2);
                }

                res = FIAliasUtility.SplitPeriodicFacesConnected(data.mEd1);

                // If the first split fails, the method returns without calling OnUndoRedo on the
                // controller.
                if (!res)
                    return false;

                if (entTracker != null)
                {
                    Components.FITag.TagIdType updatedMirrorEdge = entTracker.GetUpdatedTagId(data.mEd2);
                    // If the tracker reports no new tag, the second edge is taken to have kept its
                    // original id.
                    if (updatedMirrorEdge == null)
                        updatedMirrorEdge = data.mEd2;

                    if (FIAliasUtility.HasPeriodicFacesConnected(updatedMirrorEdge))
                    {
                        res = FIAliasUtility.SplitPeriodicFacesConnected(updatedMirrorEdge);
                    }
                }
            }
            else if (data.mEd2 != null && FIAliasUtility.HasPeriodicFacesConnected(data.mEd2))
            {
                res = FIAliasUtility.SplitPeriodicFacesConnected(data.mEd2);
            }

            FIEditEdgeController edgeController = mEditEdgeController;
            if (edgeController != null)
            {
                // The controller reloads the body after the split, even when no split happened.
                edgeController.OnUndoRedo(data.mBodyId);
            }

            return res;
        }

        //! Executes the request to move a point
        public bool ExecuteMovePoint(FIEditEdgeMovePointRequestData data)
        {
            bool res = true;

            switch (data.mState)
            {
                case EditEdgeMovePointState.Begun:
                    mEditEdgeController.SetDragPoint(data.mEditPointId, data.mAttachedEdgeId);
                    mFirstPatchPreview = true;
                    break;

                case EditEdgeMovePointState.Modifying:

                    mEditEdgeController.UpdateDragPoint(data.mNewPosition);

                    Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject fwyBodies = (Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject)GetFreewayComponent().Bodies;
                    PlugIns.Objects.FreewayPreviewBodies previewBodies = new PlugIns.Objects.FreewayPreviewBodies(fwyBodies);

                    // New preview bodies replace the old ones only if they were built; on failure
                    // they are deleted and the earlier preview stays.
                    res = CreatePatchPreviewBodies(previewBodies, true);
                    if (!res)
                    {
                        if (null != previewBodies)
                        {
                            previewBodies.DeleteBodies();
                        }
                    }
                    else
                    {
                        if (mBodiesForPatchPreview != null)
                        {
                            mBodiesForPatchPreview.DeleteBodies();
                        }
                        mBodiesForPatchPreview = previewBodies;
                    }
                    break;

                case EditEdgeMovePointState.Completed:
                    mEditEdgeController.EndDragPoint(data.mNewPosition);

                    if (mBodiesForPatchPreview != null)
                    {
                        mBodiesForPatchPreview.DeleteBodies();
                    }
                    break;

                default:
                    break;
            }


            return res;
        }

        //! Executes the request to add a point
        public bool ExecuteAddPoint(FIEditEdgeAddPointRequestData data)
        {
            // The point is inserted only once; when the request is executed again, the stored
            // index stops a second insertion.
            if (-1 == data.mIdxOfNewPointAdded)
            {
                data.mIdxOfNewPointAdded = mEditEdgeController.InsertPoint(data.mNewPointPosition, data.mEdgeId);
            }

            return true;
        }

        //! Executes the request to delete a point
        public bool ExecuteDeletePoint(FIEditEdgeDeletePointRequestData data)
        {
            bool res;

            // Store the index and position of the point to be deleted.
            Components.FITag.TagIdType twinEdgeId = null;
            ValueType newMovePointPos = null;
            int mirroredPointIndex = -1;
            // The twin index has to be read before removal, because removing the point can shift
            // the indices on the mirrored edge.
            if (GetMirroredPoint(mEdgeId, data.mIdxOfPointToBeDeleted, ref twinEdgeId, ref newMovePointPos, ref mirroredPointIndex))
            {
                data.mIdxOfTwinPointToBeDeleted = mirroredPointIndex;
            }

            res = mEditEdgeController.RemovePoint(data.mIdxOfPointToBeDeleted, data.mEdgeId);
            if (!res)
            {
                // On failure both indices are reset to -1 so that a later step finds nothing to
                // delete.
                data.mIdxOfTwinPointToBeDeleted = -1;
                data.mIdxOfPointToBeDeleted = -1;
            }

            return res;
        }

        //! Executes the request to G2 merge
        public bool ExecuteG2Merge(FIEditEdgeG2MergeRequestData data)
        {
            if (data == null)
                return false;

            // Each merge stage depends on the one before, and the first failure stops the merge.
            if (!mEditEdgeController.SetEdgeToMerge(data.mEdgeIdToMerge))
                return false;

            if (!mEditEdgeController.SetPickPoint(data.mClickPoint))
                return false;

            return mEditEdgeController.DoMerge(data.mG2MergeType);
        }

        //! Check if mirror plane exists
        public bool HasMirrorPlane()
        {
            return mEditEdgeController.HasMirrorPlane();
        }

        //! Get mirror plane
        public void GetMirrorPlane(ref Point3d origin, ref Vector3d normal, ref Vector3d u, ref Vector3d v)
        {
            mEditEdgeController.GetMirrorPlane(ref origin, ref normal, ref u, ref v);
        }

        //! Get mirrored edge
        public bool GetMirroredEdge(Components.FITag.TagIdType edgeId, ref Components.FITag.TagIdType mirroredEdgeId, ref int mirrorType)
        {
            mirrorType = -1;
            mirroredEdgeId = null;
            // With symmetry off, this always reports no mirror and leaves the out values at null
            // and -1.
            return mSymmetryOn ? CheckMirroredEdgeType(edgeId, ref mirroredEdgeId, ref mirrorType) : false;
        }

        //! Check mirrored edge type
        public bool CheckMirroredEdgeType(Components.FITag.TagIdType edgeId, ref Components.FITag.TagIdType mirroredEdgeId, ref int mirrorType)
        {
            HashSet<Components.FITag.TagIdType> extraEdges = null;
            return mEditEdgeController.GetMirroredEdges(edgeId, ref mirroredEdgeId, ref extraEdges, ref mirrorType);
        }

        //! Get mirrored point
        public bool GetMirroredPoint(Components.FITag.TagIdType edgeId, int pointIndex, ref Components.FITag.TagIdType mirroredEdgeId, ref ValueType mirroredPoint, ref int mirroredPointIndex)
        {
            return mEditEdgeController.GetMirroredPoint(edgeId, pointIndex, ref mirroredEdgeId, ref mirroredPoint, ref mirroredPointIndex);
        }

        //! Respect Mirrored Point when move a point
        public void RespectSymmetry(bool onOff)
        {
            mEditEdgeController.RespectSymmetry(onOff);
            mSymmetryOn = onOff;
        }

        //! Returns status of mSymmetryOn
        public bool IsSymmetryOn()
        {
            return mSymmetryOn;
        }

        //! Respond to undo/redo requests - note this function must be called before UpdateUI in FIEditEdge::Command::OnUndoRedo
        public void OnUndoRedo(Components.FITag.TagIdType idTxnBody)
        {
            if (idTxnBody == null)
                return;

            mBodyId = idTxnBody;
            // The edge selection cannot survive undo or redo, so it is cleared and the user has to
            // pick it again.
            mEdgeId = null; // Reset edge id, as we have no way to retrieve the original edge id and body handle and assign them to the focus body

            mEditEdgeController.OnUndoRedo(idTxnBody);
        }

        //! Get all faces form this point.
        /// <summary>The controller's preview bodies of the patches the drag changes, into previewBodies.</summary>
        private bool CreatePatchPreviewBodies(PlugIns.Objects.FreewayPreviewBodies previewBodies, bool forDrag)
        {
            return mEditEdgeController.CreatePatchPreviewBodies(previewBodies, forDrag);
        }

        private bool GetFacesByPointIndex(int ptIndex, ref Components.FITag.TagIdType[] faceIds)
        {
            // The controller's result is ignored; success is reported only when faces were given.
            mEditEdgeController.GetFacesByPointIndex(ptIndex, ref faceIds);
            return faceIds != null;
        }

        //! Draw node of preview bodies.
        private bool DrawPreviewPatches()
        {
            Group fieGroup = GetFreewayComponent().GraphicsCache as Group;
            // The graphics node is created on the first draw only and then cached on the preview
            // bodies, so later draws use it again.
            Node bodiesNode = mBodiesForPatchPreview.GraphicsCache as Node;

            if (null == bodiesNode)
            {
                Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory bodiesFactory = mBodiesForPatchPreview.GraphicsFactory;
                if (null == bodiesFactory)
                {
                    return false;
                }

                var createRequest = new Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryCreateRequest(
                    new Autodesk.Catalyst.Components.Core.Utility.TypedPathedObject<Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode,
                    Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode>(mBodiesForPatchPreview));
                bodiesFactory.Create(createRequest);
                bodiesNode = createRequest.Result as Node;
                if (null == bodiesNode)
                {
                    // A factory that gives no node is not treated as a failure; nothing is drawn
                    // and true is returned.
                    return true;
                }

                mBodiesForPatchPreview.GraphicsCache = bodiesNode;
            }

            if (null != fieGroup)
            {
                fieGroup.AddNode(bodiesNode);
                mNodeForPatchPreview = bodiesNode as Node;
            }
            return true;
        }

        //! Remove node of preview bodies.
        private bool RemovePreviewPatches()
        {
            // Without a recorded node there is nothing to remove, so calling this twice does no
            // harm.
            if (null != mNodeForPatchPreview)
            {
                Node bodies = mNodeForPatchPreview;
                Group fieGroup = GetFreewayComponent().GraphicsCache as Group;
                fieGroup.RemoveNode(bodies);
                mNodeForPatchPreview = null;
            }
            return true;
        }
    }
}
