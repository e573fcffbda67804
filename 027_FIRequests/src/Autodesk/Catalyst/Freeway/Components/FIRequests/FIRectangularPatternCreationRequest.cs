using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This is the Rectangular Pattern Feature Request. Call PopulateFeatureData()
    /// when you are ready to create pattern feature and call EditFinishRequest 
    /// when you want to get it updated properly.
    /// </summary>
    public partial class FIRectangularPatternCreationRequest : FIFeatureRequest
    {		
        protected int m_countU;          // Number of occurrences along 1st linked pattern
        protected int m_countV;          // Number of occurrences along 2nd linked pattern
        protected Vector3d m_directionU;	// 1st linked pattern direction
        protected Vector3d m_directionV;	// 2nd linked pattern direction
        protected bool m_bMidU;           // Make middle for 1st linked pattern
        protected bool m_bMidV;           // Make middle for 2nd linked pattern

        // Pattern faces.
        protected List<TagIdType> m_gcFaceList;
        protected int m_originalOccurrenceId;

        protected int m_SMIObjectId;

        protected bool m_bBothCreationAndTaggingSucceed;

        protected unsafe UCRectangularPatternFeature * m_pFeature;
        
        protected List<int> m_gcSuppressingIds;
        protected List<int> m_gcBadOccurrences;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public unsafe FIRectangularPatternCreationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool preview)
            : base(gcDocument, gcComponent, preview)
        {
            // The flag is cleared only after every step succeeds, so the finally block disposes
            // the base only when the constructor throws.
            bool needDestroyInCatch = true;
            try
            {
                SetSMIManagedHistory(true);
                m_SMIObjectId = -1;
                m_bBothCreationAndTaggingSucceed = true;
                m_pFeature = null;
                m_gcFaceList = new List<TagIdType>(5);
                m_gcSuppressingIds = new List<int>(5);
                m_gcBadOccurrences = new List<int>(5);
                // The three lists must exist before this call, because ResetAllParameters clears
                // them.
                ResetAllParameters();
                needDestroyInCatch = false;
            }
            finally
            {
                if (needDestroyInCatch)
                {
                    // Constructor failed, make sure we cleanup.
                    base.Dispose(true);
                }
            }
        }

        private void FreeManagedStuff()
        {
            FreeUnmanagedStuff();
        }

        private unsafe void FreeUnmanagedStuff()
        {
            // -1 means no recorder was registered, so there is nothing to remove.
            if (m_SMIObjectId != -1)
            {
                // Delete the SMI recorder only if m_SMIObjectId was successfully set up
                FIFeatureManager.RemoveRecorder(m_SMIObjectId);
            }
            UCRectangularPatternFeature * pFeature = m_pFeature;
            if (pFeature != null)
            {
                // The pattern is wired before the native feature is deleted, and the field is
                // nulled afterwards so a second dispose does not delete it again.
                WirePattern(pFeature);
                Module1.delete(pFeature);
                m_pFeature = null;
            }
        }

        public virtual void ResetAllParameters()
        {
            m_countV = 0;
            m_countU = 0;
            Vector3d zeroVector = Vector3d.kZeroVec;
            m_directionV = zeroVector;
            // Both directions begin as the zero vector, so a caller has to set them before the
            // pattern is meaningful.
            m_directionU = m_directionV;
            m_bMidV = false;
            m_bMidU = false;
            // Bad occurrences and the original occurrence id survive a reset; only the face list,
            // the suppressed ids and the counts, directions and mid flags are cleared.
            m_gcFaceList.Clear();
            m_gcSuppressingIds.Clear();
            m_bBothCreationAndTaggingSucceed = true;
            // Clear common parameters among all features.
            base.Clear();
        }

        /// <summary>
        /// This function will add a body that will be effected by the linear pattern process.
        /// </summary>
        /// <param name="gcBodyId">the TagId of the body to be used as the target in the pattern, 
        /// must exist in the component model already.</param>
        /// <param name="gcFreewayBody">optional freeway body specifying a new body to be long-lived</param>
        public void AddTargetBody(TagIdType gcBodyId, FreewayBody gcFreewayBody)
        {
            // Add the body to the request's collection
            AddBody(gcBodyId, gcFreewayBody);
        }

        /// <summary>
        /// This function will add a face that will be effected by the linear pattern process.
        /// </summary>
        /// <param name="faceID">the TagId of the face to be used as an initial selection for an occurrence in the pattern, 
        /// must exist in in one of the specified target bodies already.</param>      
        public void AddPatternFace(TagIdType faceID)
        {
            m_gcFaceList.Add(faceID);
        }
        public void SetCountU(int val)
        {
            m_countU = val;
        }
        public void SetCountV(int val)
        {
            m_countV = val;
        }
        public void SetDirectionU(Vector3d val)
        {
            m_directionU = val;
        }
        public void SetDirectionV(Vector3d val)
        {
            m_directionV = val;
        }
        public void SetMidU(bool val)
        {
            m_bMidU = val;
        }
        public void SetMidV(bool val)
        {
            m_bMidV = val;
        }
        public void AddSuppressedOccurrenceId(int occurrenceId)
        {
            m_gcSuppressingIds.Add(occurrenceId);
        }
        /// <summary>
        /// This hands back the live list rather than a copy, so changes the caller makes show up in
        /// the suppression filter in PopulateFeatureData.
        /// </summary>
        public List<int> GetBadOccurrences()
        {
            return m_gcBadOccurrences;
        }

        public override void PopulateFeatureData()
        {
            // Pattern feature is created only when tagging succeeds.
            if (m_bBothCreationAndTaggingSucceed)
            {
                FreewayComponent component = GetFreewayComponent();				
                FreewayRectangularPatternFeature feature;
                FIPrepareForEditingRequest retFIDeleteFace = mEditingRequest;
                if (retFIDeleteFace == null)
                {
                    feature = new FreewayRectangularPatternFeature(component);
                    // A new feature takes the component's current feature id; an edited feature
                    // keeps the id it already has.
                    feature.FeatureId = component.CurFeatureId;
                }
                else
                {
                    feature = (FreewayRectangularPatternFeature)retFIDeleteFace.EditingFeature();
                    // The before-state has to be recorded ahead of the property assignments below,
                    // so the transaction keeps the values as they were.
                    mFeatureTransaction.SetFeatureModifiedBefore(feature);
                }

                feature.CountU = m_countU;
                feature.DirectionU = m_directionU;
                feature.MidU = m_bMidU;				
				
                feature.CountV = m_countV;
                feature.DirectionV = m_directionV;
                feature.MidV = m_bMidV;				

                FreewayPatternOccurrence originalOccurrence = null;
                if (mEditingRequest == null)
                {
                    //New Pattern Request
                    originalOccurrence = new FreewayPatternOccurrence(feature);
                    originalOccurrence.OccurrenceId = m_originalOccurrenceId;
                    FIFeatureUtil.FillSelectedOccurrence(m_gcFaceList, originalOccurrence, mFeatureTransaction);
                }
                else if (feature.OccurrenceDictionary.TryGetValue(feature.OriginalOccurrenceId, out originalOccurrence))    
                {
                    FIFeatureUtil.RemovePatternOccurrences(feature, originalOccurrence, mFeatureTransaction);
                }
                else
                {
                    originalOccurrence = new FreewayPatternOccurrence(feature);
                    FIFeatureUtil.FillSelectedOccurrence(m_gcFaceList, originalOccurrence, mFeatureTransaction);
                }
                feature.OriginalOccurrenceId = m_originalOccurrenceId;
                // The original occurrence is renumbered to the current id on both the new and the
                // edit path, so it always matches OriginalOccurrenceId.
                originalOccurrence.OccurrenceId = m_originalOccurrenceId;

                List<TagIdType> bodyHandles = new List<TagIdType>();
                foreach (FreewayBody freewayBody in component.Bodies)
                {
                    TagIdType bodyHandle = freewayBody.Tag;
                    if (!bodyHandles.Contains(bodyHandle))
                        bodyHandles.Add(bodyHandle);
                }

                // Occurrences are built for every distinct body in the component, not only the
                // target bodies added through AddTargetBody; the Contains check keeps a body tag
                // that appears twice from being patterned twice.
                FIFeatureUtil.PopulatePatternOccurrences(bodyHandles, feature, originalOccurrence, mFeatureTransaction);

                foreach (int occurrenceID in m_gcSuppressingIds)
                {
                    // A suppressed id that is also listed as a bad occurrence gets no suppressed
                    // entry, so the same occurrence is never recorded both ways.
                    if (!m_gcBadOccurrences.Contains(occurrenceID))
                    {
                        FreewayPatternOccurrence supressedOccurrence = new FreewayPatternOccurrence(feature);
                        supressedOccurrence.IsSuppressed = true;
                        supressedOccurrence.OccurrenceId = occurrenceID;
                        feature.AddOccurrence(supressedOccurrence);
                    }
                }

                if (mEditingRequest == null)
                {
                    component.AddFeature(feature);
                    mFeatureTransaction.SetFeatureAdded(feature);
                }
                else
                {
                    // Change the object in list so that it would not remove this feature
                    component.Features.SetModified(feature);
                    mFeatureTransaction.SetFeatureModifiedAfter(feature);
                }
            }

        }

        /// <summary>
        /// Implements the Dispose method.
        /// </summary>        
        protected override void Dispose(
        [MarshalAs(UnmanagedType.U1)]bool b)
        {
            if (b)
            {
                try
                {
                    // Disposing with true frees the same native resources as the finalizer path,
                    // since FreeManagedStuff just calls FreeUnmanagedStuff.
                    FreeManagedStuff();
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
                    FreeUnmanagedStuff();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
