/*
 * Defines the boundary and region inputs for a surface patch and the request that gathers them. A
 * boundary is an ordered set of segments, each either a curve or an edge with continuity, and it
 * tracks whether it is all edges, all curves or a mix. The patch request accumulates closed
 * regions, closed boundaries and hole boundaries, plus a tool-body transform and a merge face
 * list. Closed boundaries are turned into native feature data by type: curve boundaries become a
 * wire body passed to the native feature. PopulateFeatureData adds one patch feature to each
 * affected component that has a transaction.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
    using Autodesk.Catalyst.Freeway.Components.FIModeling;
    using Autodesk.Catalyst.Freeway.Components.FIUtility;
    using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
    using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using System;
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.FITransaction;

    /// <summary>
    /// Starts as eNone with no segments; its type is derived only from the segments added through
    /// AddBoundarySegment.
    /// </summary>
    public class FIBoundary
    {
        public FIBoundary()
        {
            this.mBoundaryType = FIBoundaryType.eNone;
            this.mBoundarySegments = new List<FIBoundarySegment>();
        }

        /// <summary>
        /// Worked example: add an edge to a new boundary and the type goes from eNone to
        /// eEdgeBoundary. Then add a curve: the type is neither eCurveBoundary nor eNone, so it
        /// becomes eEdgeCurveMixBoundary. Once mixed, any further segment is just appended.
        /// </summary>
        public void AddBoundarySegment(FIBoundarySegment boundarySegment)
        {
            // A segment already in the list (by List.Contains) is ignored, and so is a segment
            // whose type is neither edge nor curve.
            if (!this.mBoundarySegments.Contains(boundarySegment))
            {
                switch (boundarySegment.GetSegmentType())
                {
                    case FIBoundarySegmentType.eEdgeSegment:
                        switch (this.mBoundaryType)
                        {
                            case FIBoundaryType.eEdgeCurveMixBoundary:
                                this.mBoundarySegments.Add(boundarySegment);
                                break;

                            default:
                                // Not yet mixed: an all-edge or empty boundary stays or becomes
                                // edge-only, and the return skips the mixed fallback below.
                                switch (this.mBoundaryType)
                                {
                                    case FIBoundaryType.eEdgeBoundary:
                                    case FIBoundaryType.eNone:
                                        this.mBoundarySegments.Add(boundarySegment);
                                        this.mBoundaryType = FIBoundaryType.eEdgeBoundary;
                                        return;
                                }
                                // Reached only when the boundary so far holds curves only, so
                                // adding an edge makes it mixed.
                                this.mBoundarySegments.Add(boundarySegment);
                                this.mBoundaryType = FIBoundaryType.eEdgeCurveMixBoundary;
                                break;
                        }
                        break;

                    case FIBoundarySegmentType.eCurveSegment:
                        switch (this.mBoundaryType)
                        {
                            case FIBoundaryType.eEdgeCurveMixBoundary:
                                this.mBoundarySegments.Add(boundarySegment);
                                break;

                            default:
                                // Mirror of the edge case: an all-curve or empty boundary stays or
                                // becomes curve-only.
                                switch (this.mBoundaryType)
                                {
                                    case FIBoundaryType.eCurveBoundary:
                                    case FIBoundaryType.eNone:
                                        this.mBoundarySegments.Add(boundarySegment);
                                        this.mBoundaryType = FIBoundaryType.eCurveBoundary;
                                        return;
                                }
                                // Reached only when the boundary so far holds edges only, so
                                // adding a curve makes it mixed.
                                this.mBoundarySegments.Add(boundarySegment);
                                this.mBoundaryType = FIBoundaryType.eEdgeCurveMixBoundary;
                                break;
                        }
                        break;
                }
            }
        }


        public FIBoundaryType BoundaryType
        {
            get
            {
                return this.mBoundaryType;
            }
        }

        /// <summary>
        /// Returns the live list, so edits made through it bypass the type tracking in
        /// AddBoundarySegment.
        /// </summary>
        public List<FIBoundarySegment> BoundarySegments
        {
            get
            {
                return this.mBoundarySegments;
            }
        }

        private List<FIBoundarySegment> mBoundarySegments;
        private FIBoundaryType mBoundaryType;
    }

    /// <summary>
    /// Segment kind that FIBoundary switches on to classify itself.
    /// </summary>
    public abstract class FIBoundarySegment
    {
        public abstract FIBoundarySegmentType GetSegmentType();
    }

    /// <summary>
    /// Curve segment; SetUCFeatureDataForCurveBoundary collects its Curve into a wire body.
    /// </summary>
    public class FICurveBoundarySegment : FIBoundarySegment
    {
        public override FIBoundarySegmentType GetSegmentType()
        {
            return FIBoundarySegmentType.eCurveSegment;
        }

        public Curve3d Curve
        {
            get
            {
                return this.mCurve;
            }
        }

        private Curve3d mCurve;
    }

    /// <summary>
    /// Edge segment carrying an edge tag, a continuity setting and a pathed object.
    /// </summary>
    public class FIEdgeBoundarySegment : FIBoundarySegment
    {
        public override FIBoundarySegmentType GetSegmentType()
        {
            return FIBoundarySegmentType.eEdgeSegment;
    }

        /// <summary>
        /// Replaces the stored continuity; the edge and path stay as they are.
        /// </summary>
        public void ResetContinuity(Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIContinuity continuity)
        {
            this.mContinuity = continuity;
        }

        public TagIdType EdgeId
        {
            get
            {
                return this.mEdgeID;
            }
        }

        public Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIContinuity Continuity
        {
            get
            {
                return this.mContinuity;
            }
        }

        public PathedObject EdgePathedObject
        {
            get
            {
                return this.mPathedObject;
            }
        }

        private TagIdType mEdgeID;
        private Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIContinuity mContinuity;
        private PathedObject mPathedObject;
    }

    /// <summary>
    /// A closed region given by a profile face and its transformation, which is stored as a boxed
    /// ValueType.
    /// </summary>
    public class FIRegion
    {
        public FIRegion(TagIdType pFaceID, ValueType transformation)
        {
            this.mProfileFaceID = pFaceID;
            this.mTransformation = transformation;
        }

        public TagIdType FaceId
        {
            get
            {
                return this.mProfileFaceID;
            }
        }

        public ValueType Transformation
        {
            get
            {
                return this.mTransformation;
            }
        }

        private TagIdType mProfileFaceID;
        private ValueType mTransformation;
    }

    public partial class FISurfacePatchRequest : FIToolCreatingFeatureModificationRequest
    {
        /// <summary>
        /// Creates every list and sets the tool transform to identity. If any step throws, the
        /// finally disposes the base because success is still false.
        /// </summary>
        public FISurfacePatchRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview) : base(gcDocument, gcComponent, bForPreview)
        {
            bool success = false;
            try
            {
                this.mBodiesToBeDeleted = new List<TagIdType>();
                this.mClosedRegions = new List<FIRegion>();
                this.mClosedBoundaries = new List<FIBoundary>();
                this.mToolBodyTransformation = Matrix3d.Identity;
                this.mMergeFaceList = new List<TagIdType>();
                this.mHoleBoundaries = new List<FIBoundary>();
                this.mPlanarHoleBoundaries = new List<FIBoundary>();
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Resets the tool transform and the region and boundary lists. mMergeFaceList and
        /// mBodiesToBeDeleted are left as they are.
        /// </summary>
        public override void ResetAllParameters()
        {
            this.mToolBodyTransformation = Matrix3d.Identity;
            this.mClosedRegions.Clear();
            this.mClosedBoundaries.Clear();
            this.mHoleBoundaries.Clear();
            this.mPlanarHoleBoundaries.Clear();
        }

        /// <summary>
        /// Appends to the current regions rather than replacing them, so repeated calls add up
        /// until ResetAllParameters.
        /// </summary>
        public void SetClosedRegions(List<FIRegion> closedRegions)
        {
            foreach (FIRegion iteratorValue in closedRegions)
            {
                this.mClosedRegions.Add(iteratorValue);
            }
        }

        /// <summary>
        /// Appends the boundary objects themselves; they stay shared with the caller.
        /// </summary>
        public void SetClosedBoundaries(List<FIBoundary> closedBoundaries)
        {
            foreach (FIBoundary iteratorValue in closedBoundaries)
            {
                this.mClosedBoundaries.Add(iteratorValue);
            }
        }

        /// <summary>
        /// Stored boxed as a ValueType, replacing the identity default.
        /// </summary>
        public void SetToolBodyTransformation(ValueType toolTransformation)
        {
            this.mToolBodyTransformation = toolTransformation;
        }

        /// <summary>
        /// Same flow as the other feature requests: components without a transaction are skipped,
        /// and each of the others gets a patch feature with its current feature id and its selected
        /// faces, added whether or not any faces were populated.
        /// </summary>
        public override void PopulateFeatureData()
        {
            FreewayComponent gcComponent;
            FreewaySurfacePatchFeature freewaySurfacePatchFeature;
            List<TagIdType> gcAffectedFaceList;
            FIFreewayFeatureTransaction transaction = null;
            List<TagIdType> gcSelectedFaceList;
            gcSelectedFaceList = null;

            foreach (FreewayComponent component in base.mgcAffectedComponentBodyIds.Keys)
            {
                gcComponent = component;
                transaction = null;
                if (base.mgcFreewayFeatureTransactions.TryGetValue(gcComponent, out transaction))
                {
                    freewaySurfacePatchFeature = new FreewaySurfacePatchFeature(gcComponent);
                    freewaySurfacePatchFeature.FeatureId = gcComponent.CurFeatureId;
                    gcAffectedFaceList = null;
                    gcSelectedFaceList = null;

                    if (base.mgcAffectedComponentBodyIds.TryGetValue(gcComponent, out gcSelectedFaceList))
                        FIFeatureUtil.PopulateFeatureFaces(gcSelectedFaceList, freewaySurfacePatchFeature, ref gcAffectedFaceList);

                    gcComponent.AddFeature(freewaySurfacePatchFeature);
                    transaction.SetFeatureAdded(freewaySurfacePatchFeature);
                }
            }
        }

        /// <summary>
        /// Appends to both hole lists; the planar holes are kept apart from the general holes.
        /// </summary>
        public void SetPatchHoleBoundaries(List<FIBoundary> holeBoundaries, List<FIBoundary> planarHoleBoundaries)
        {
            foreach (FIBoundary iteratorValue in holeBoundaries)
            {
                this.mHoleBoundaries.Add(iteratorValue);
            }
            foreach (FIBoundary iteratorValue2 in planarHoleBoundaries)
            {
                this.mPlanarHoleBoundaries.Add(iteratorValue2);
            }
        }

        public void SetMergeFaceList(List<TagIdType> mergeFaceList)
        {
            // Unlike the other setters, this replaces the list with the caller's own reference.
            this.mMergeFaceList = mergeFaceList;
        }

        /// <summary>
        /// Collects the curves of the boundary's curve segments in order, skipping any other
        /// segment, builds a wire body from them and passes its native body pointer to the native
        /// feature.
        /// </summary>
        private unsafe void SetUCFeatureDataForCurveBoundary(FIBoundary boundary, UCSurfacePatchFeature* pSurfPatch)
        {
            int j;
            List<FIBoundarySegment> boundarySegments = boundary.BoundarySegments;
            List<Curve3d> CurveItems = new List<Curve3d>();
            for (j = 0; j < boundarySegments.Count; j++)
            {
                FICurveBoundarySegment segment = boundarySegments[j] as FICurveBoundarySegment;
                if (segment != null)
                {
                    CurveItems.Add(segment.Curve);
                }
            }
            FIBody wireBody = null;
            FIFeatureUtil.CreateWireBody(CurveItems, true, ref wireBody);
            // wireBody is expected to be set by CreateWireBody; the raw BODY pointer it holds is
            // what SetData receives.
            global::BODY* pBodyPointer = (global::BODY*) wireBody.GetBody();
            CSFreewayFeatureModifier.SetData(pSurfPatch, pBodyPointer);
        }

        /// <summary>
        /// Visits the closed boundaries in insertion order and routes each by its derived type. A
        /// boundary still at eNone (no segments) matches no case and is skipped.
        /// </summary>
        private unsafe void SetUCFeatureDataForClosedBoundaries(UCSurfacePatchFeature* pSurfPatch)
        {
            int i = 0;
            while (i < this.mClosedBoundaries.Count)
            {
                FIBoundary boundary = this.mClosedBoundaries[i];
                switch (boundary.BoundaryType)
                {
                    case FIBoundaryType.eEdgeBoundary:
                        this.SetUCFeatureDataForEdgeBoundary(boundary, pSurfPatch);
                        break;

                    case FIBoundaryType.eCurveBoundary:
                        this.SetUCFeatureDataForCurveBoundary(boundary, pSurfPatch);
                        break;

                    case FIBoundaryType.eEdgeCurveMixBoundary:
                        this.SetUCFeatureDataForMixBoundary(boundary, pSurfPatch);
                        break;
                }
                i++;
            }
        }
        /// <summary>
        /// No resources of its own; both branches only pass the same flag to the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if(b)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        /// <summary>
        /// Tool-body transform, boxed; identity until SetToolBodyTransformation is called.
        /// </summary>
        private List<TagIdType> mBodiesToBeDeleted;
        private System.ValueType mToolBodyTransformation;
        private List<FIRegion> mClosedRegions;
        private List<FIBoundary> mClosedBoundaries;
        private List<TagIdType> mMergeFaceList;
        /// <summary>
        /// Hole boundaries set by SetPatchHoleBoundaries; planar holes go to the next list.
        /// </summary>
        private List<FIBoundary> mHoleBoundaries;
        private List<FIBoundary> mPlanarHoleBoundaries;
    }
}
