/*
 * Builds the document record of a circular pattern feature, either as a new feature or as an edit
 * of an existing one. FIFeatureRequest holds an optional prepare-for-editing request; when it is
 * set, FICircularPatternCreationRequest updates that request's feature instead of adding a new
 * one. A caller resets the parameters and then adds bodies, pattern faces and suppressed
 * occurrence ids through the setters. PopulateFeatureData then copies these into the feature,
 * rebuilds its occurrences and records the change in the feature transaction. Dispose releases the
 * native pattern feature and the modeling object id that the request holds.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.U_FEATURE;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIFeatureRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Null means the request creates a new feature; when set, PopulateFeatureData edits the
        /// feature that this editing request returns.
        /// </summary>
        protected FIPrepareForEditingRequest mEditingRequest;

        public FIFeatureRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview) : base(gcDocument, gcComponent, bForPreview)
        {
            try
            {
                mEditingRequest = null;
            }
            catch
            {
                // If the constructor throws, the object never reaches the caller, so the base
                // request is disposed here before the exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        public void SetEditingRequest(FIPrepareForEditingRequest editingRequest)
        {
            mEditingRequest = editingRequest;
        }

        public FIPrepareForEditingRequest EditingRequest()
        {
            return mEditingRequest;
        }
    }

    public class FICircularPatternCreationRequest : FIFeatureRequest
    {
        protected Point3d m_center;
        protected Vector3d m_normal;
        protected int m_number;
        protected double m_totalAngle;
        protected bool m_bMid;
        protected List<TagIdType> m_gcFaceList;
        protected int m_originalOccurrenceId;
        protected bool m_bRotate;
        protected Point3d m_root;
        protected unsafe UCCircularPatternFeature* m_pFeature;
        protected int m_SMIObjectId;
        protected List<int> m_gcSuppressingIds;
        protected List<int> m_gcBadOccurrences;
        protected bool m_bBothCreationAndTaggingSucceed;

        public unsafe FICircularPatternCreationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool preview) : base(gcDocument, gcComponent, preview)
        {
            try
            {
                // The surface subclass constructor runs after this one and sets the flag back to
                // false.
                base.SetSMIManagedHistory(true);
                m_SMIObjectId = -1;
                m_bBothCreationAndTaggingSucceed = true;

                m_pFeature = null;
                // The lists must exist before ResetAllParameters runs, because it clears them.
                m_gcFaceList = new List<TagIdType>(5);
                m_gcSuppressingIds = new List<int>(5);
                m_gcBadOccurrences = new List<int>(5);
                // ResetAllParameters is virtual, so a subclass override runs here before the
                // subclass constructor body has assigned its own fields.
                ResetAllParameters();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }


        unsafe void Cleanup()
        {
            // -1 means no modeling object id was assigned, so there is nothing to mark for
            // deletion.
            if (m_SMIObjectId != -1)
            {
                UFeature.SetObjectModifiedDelete(m_SMIObjectId);
            }

            if (m_pFeature != null)
            {
                UCCircularPatternFeature* pcpf = m_pFeature;
                UFeature.Destroy(pcpf);
                UMemory.Delete(pcpf);
                // Nulling the pointer means a later Cleanup call does not destroy or free the same
                // native feature twice.
                m_pFeature = null;
            }
        }

        public virtual void ResetAllParameters()
        {
            m_number = 0;
            m_normal = Vector3d.kAxisZ;
            m_center = Point3d.kOrigin;
            m_totalAngle = 0.0;
            m_bMid = false;
            m_gcFaceList.Clear();
            m_gcSuppressingIds.Clear();
            m_bBothCreationAndTaggingSucceed = true;
            m_bRotate = true;
            m_root = Point3d.kOrigin;

            base.Clear();
        }

        public void AddTargetBody(TagIdType gcBodyId, FreewayBody gcFreewayBody)
        {
            base.AddBody(gcBodyId, gcFreewayBody);
        }

        public void AddPatternFace(TagIdType faceID)
        {
            m_gcFaceList.Add(faceID);
        }

        public void SetCenter(Point3d val)
        {
            m_center = val;
        }

        public void SetNormal(Vector3d val)
        {
            m_normal = val;
        }

        public void SetNumberElements(int val)
        {
            m_number = val;
        }

        public void SetTotalAngle(double val)
        {
            m_totalAngle = val;
        }

        public void SetMid(bool val)
        {
            m_bMid = val;
        }

        public void SetRotate(bool rotate)
        {
            m_bRotate = rotate;
        }

        public void SetRoot(Point3d root)
        {
            m_root = root;
        }


        public void AddSuppressedOccurrenceId(int occurrenceId)
        {
            m_gcSuppressingIds.Add(occurrenceId);
        }

        /// <summary>
        /// Returns the live list, not a copy. PopulateFeatureData skips any suppressed id found in
        /// it, so ids held here are never added as suppressed occurrences.
        /// </summary>
        public List<int> GetBadOccurrences()
        {
            return m_gcBadOccurrences;
        }


        public override void PopulateFeatureData()
        {
            FreewayComponent gcFreewayComponent;
            FreewayCircularPatternFeature gcPatternFeature;
            FreewayPatternOccurrence gcNewOccurrence;
            FreewayPatternOccurrence gcPatternOccurrence;

            // When creation or tagging has failed, the feature and the transaction are left
            // untouched.
            if (m_bBothCreationAndTaggingSucceed)
            {

                gcFreewayComponent = GetFreewayComponent();

                if (mEditingRequest == null)
                {
                    gcPatternFeature = new FreewayCircularPatternFeature(gcFreewayComponent);
                    gcPatternFeature.FeatureId = gcFreewayComponent.CurFeatureId;
                }
                else
                {
                    gcPatternFeature = (FreewayCircularPatternFeature)mEditingRequest.EditingFeature();
                    // The before state is recorded before any property below is changed, so the
                    // transaction holds the feature as it was.
                    mFeatureTransaction.SetFeatureModifiedBefore(gcPatternFeature);
                }

                gcPatternFeature.Angle = m_totalAngle;

                gcPatternFeature.Center = m_center;
                gcPatternFeature.Normal = m_normal;
                gcPatternFeature.Mid = m_bMid;
                gcPatternFeature.OccCount = m_number;
                gcPatternFeature.Rotate = m_bRotate;
                gcPatternFeature.Root = m_root;

                double dTotalAngle = m_totalAngle;
                // A total angle within 1e-6 of a full turn spreads the occurrences evenly around
                // the circle. Otherwise the first and last occurrences sit at the two ends of the
                // angle. For example, 2π with 6 elements gives π/3 per step, while π/2 with 4
                // elements gives π/6, placing them at 0, π/6, π/3 and π/2.
                double dDiff = dTotalAngle - 2.0 * Math.PI;
                if (Math.Abs(dDiff) < 1e-6)
                {
                    gcPatternFeature.UnitAngle = dTotalAngle / m_number;
                }
                else
                {
                    gcPatternFeature.UnitAngle = dTotalAngle / (m_number - 1);
                }

                gcPatternOccurrence = null;

                // When editing, the existing original occurrence is looked up and its copies
                // removed; if it is not found a new one is built as on creation.
                if ((mEditingRequest != null) && gcPatternFeature.OccurrenceDictionary.TryGetValue(gcPatternFeature.OriginalOccurrenceId, out gcPatternOccurrence))
                {
                    FIFeatureUtil.RemovePatternOccurrences(gcPatternFeature, gcPatternOccurrence, mFeatureTransaction);
                }
                else
                {
                    gcPatternOccurrence = new FreewayPatternOccurrence(gcPatternFeature);
                    gcPatternOccurrence.OccurrenceId = m_originalOccurrenceId;

                    FIFeatureUtil.FillSelectedOccurrence(m_gcFaceList, gcPatternOccurrence, mFeatureTransaction);
                }

                gcPatternFeature.OriginalOccurrenceId = m_originalOccurrenceId;

                if ((mEditingRequest != null) && (gcPatternOccurrence.OccurrenceId != m_originalOccurrenceId))
                {
                    // When an edit gives the original occurrence a new id, its old name is cleared
                    // rather than kept under that id.
                    gcPatternOccurrence.OccurrenceName = null;
                }

                gcPatternOccurrence.OccurrenceId = m_originalOccurrenceId;

                TagIdType bodyTag;
                List<TagIdType> targetBodyList = new List<TagIdType>();

                // Every body of the component is collected, with each tag added once, so a
                // repeated tag is passed to PopulatePatternOccurrences only once.
                foreach (FreewayBody body in gcFreewayComponent.Bodies)
                {
                    bodyTag = body.Tag;
                    if (!targetBodyList.Contains(bodyTag))
                    {
                        targetBodyList.Add(bodyTag);
                    }
                }

                FIFeatureUtil.PopulatePatternOccurrences(targetBodyList, gcPatternFeature, gcPatternOccurrence, mFeatureTransaction);


                // Each requested suppressed id becomes an occurrence marked suppressed, except ids
                // already in the bad occurrence list.
                foreach (int suppressingOccId in m_gcSuppressingIds)
                {
                    if (!m_gcBadOccurrences.Contains(suppressingOccId))
                    {

                        gcNewOccurrence = new FreewayPatternOccurrence(gcPatternFeature);
                        gcNewOccurrence.IsSuppressed = true;
                        gcNewOccurrence.OccurrenceId = suppressingOccId;

                        gcPatternFeature.AddOccurrence(gcNewOccurrence);
                    }
                }

                // New features are added to the component and recorded as added. Edited features
                // are flagged as modified and their after state is recorded, pairing with
                // SetFeatureModifiedBefore above.
                if (mEditingRequest == null)
                {
                    gcFreewayComponent.AddFeature(gcPatternFeature);
                    mFeatureTransaction.SetFeatureAdded(gcPatternFeature);
                }
                else
                {
                    gcFreewayComponent.Features.SetModified(gcPatternFeature);
                    mFeatureTransaction.SetFeatureModifiedAfter(gcPatternFeature);
                }

            }
        }

        /// <summary>
        /// The attribute lets this method's exception handling see corrupted-state exceptions
        /// raised by the native calls in Cleanup.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing == true)
            {
                try
                {
                    // The finally block makes sure the base request is disposed even when Cleanup
                    // throws; the two branches differ only in the flag passed on.
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public class FICircularPatternCreationRequestForSurface : FICircularPatternCreationRequest
    {
        private List<TagIdType> mSurfaceBodies;
        private List<TagIdType> mEmptyBodiesForOccurences;
        private List<FreewayBody> mEmptyFreewayBodiesForOccurences;
        public FICircularPatternCreationRequestForSurface(FreewayDocument gcDocument, FreewayComponent gcComponent, bool preview) : base(gcDocument, gcComponent, preview)
        {
            try
            {
                // The base constructor runs first and sets this flag to true; this call overrides
                // it.
                base.SetSMIManagedHistory(false);
                mSurfaceBodies = new List<TagIdType>();
                mEmptyBodiesForOccurences = null;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public override void ResetAllParameters()
        {
            base.ResetAllParameters();
            // The base constructor calls this override before mSurfaceBodies is assigned, so the
            // field can still be null here.
            if (mSurfaceBodies != null)
            {
                mSurfaceBodies.Clear();
            }
        }


        /// <summary>
        /// Both lists are stored by reference, exactly as the caller passes them.
        /// </summary>
        public void SetEmptyBodies(List<TagIdType> emptyBodiesId, List<FreewayBody> emptyBodies)
        {
            mEmptyBodiesForOccurences = emptyBodiesId;
            mEmptyFreewayBodiesForOccurences = emptyBodies;
        }
    }
}
