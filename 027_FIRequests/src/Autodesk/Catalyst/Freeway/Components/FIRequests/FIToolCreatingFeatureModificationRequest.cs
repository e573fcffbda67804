/*
 * Provides the shared base for features that build a tool body and combine it with target bodies.
 * FIToolCreatingFeature owns a raw native modeling object. Subclasses create one through
 * CreateToolModelingObject and then build the tool body from it in BuildToolBody. The request
 * stores the Boolean option, the target instances and a union target chosen by the caller. It also
 * checks the tool's profile faces against a placement face through the GetProfileFaces hook.
 * SetBooleanOption must be called before SetUnionTarget, which reads the option it stores.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Owns a native modeling object and deletes it on dispose; the pointer is then nulled, so a
    /// second explicit dispose does nothing.
    /// </summary>
    public class FIToolCreatingFeature : IDisposable
    {
        /// <summary>
        /// Native object owned by this wrapper; it becomes null once disposed.
        /// </summary>
        private unsafe void* m_pUcFeature;

        public unsafe FIToolCreatingFeature(void* pB)
        {
            m_pUcFeature = pB;
        }

        unsafe void Cleanup()
        {
            if (m_pUcFeature != null)
            {
                UMemory.Delete(m_pUcFeature);
            }
        }

        /// <summary>
        /// Returns the raw pointer, which this wrapper still owns. Dispose frees it, so callers
        /// must not keep it beyond that point.
        /// </summary>
        public unsafe void* GetUCToolCreatingFeature()
        {
            return m_pUcFeature;
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // No finalizer is declared, so only the explicit Dispose path frees the native object.
            if (disposing)
            {
                if (m_pUcFeature != null)
                {
                    UMemory.Delete(m_pUcFeature);
                    m_pUcFeature = null;
                }
            }
        }

        public void Dispose()  //  IDisposable method
        {
            Dispose(true);  //  do the disposing
            GC.SuppressFinalize(this);  //  object fully de-initialized now and 
                                        //  doesn't need to be finalized
        }
    }

    public abstract partial class FIToolCreatingFeatureModificationRequest : FIFeatureRequest
    {
        /// <summary>
        /// m_BooleanOption is the operation itself. m_ExtBooleanOption is the paired new-solid,
        /// join or cut value that SetBooleanOption sets alongside it.
        /// </summary>
        protected BooleanEnum m_BooleanOption;
        protected BooleanEnum m_ExtBooleanOption;
        protected FreewayOccurrencePath m_ToolBodyComponentInstance;
        protected bool mbSurfaceOperation;
        private List<FreewayOccurrencePath> m_AllTargetCI;
        private FreewayOccurrencePath m_UnionTargetInstance;
        private bool m_UnionTargetInstanceFrozen;
        private Body m_UnionTargetBody;
        /// <summary>
        /// Native tool body kept between calls and destroyed by ResetAllParameters.
        /// </summary>
        private unsafe BODY* mCachedToolBody;
        private bool mCreatingNewBody;
        /// <summary>
        /// Starts as null; GetResultBodyTagId returns it as it is.
        /// </summary>
        private TagIdType mResultBodyTagId;

        /// <summary>
        /// Subclasses create the modeling object first and then build the tool body from it here.
        /// </summary>
        protected abstract FreewayStatusCode BuildToolBody(FIToolCreatingFeature pUcObj);
        protected abstract FIToolCreatingFeature CreateToolModelingObject();

        public unsafe FIToolCreatingFeatureModificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview) : base(gcDocument, gcComponent, bForPreview)
        {
            try
            {
                m_AllTargetCI = new List<FreewayOccurrencePath>();
                m_UnionTargetInstance = null;
                m_UnionTargetBody = null;
                m_UnionTargetInstanceFrozen = false;
                m_ToolBodyComponentInstance = null;
                mCachedToolBody = null;
                mCreatingNewBody = false;
                mResultBodyTagId = null;
                mbSurfaceOperation = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public virtual unsafe void ResetAllParameters()
        {
            // Clear acts on whichever list was last passed to SetTargetComponentInstances, which
            // may be the caller's own list.
            m_AllTargetCI.Clear();
            m_ToolBodyComponentInstance = null;
            mCreatingNewBody = false;
            // The cached tool body is destroyed and nulled, so a second reset leaves it alone.
            if (mCachedToolBody != null)
            {
                UBody.Destroy(mCachedToolBody);
                mCachedToolBody = null;
            }
        }

        public void SetBooleanOption(int option)
        {
            // Maps option codes 0 to 5. Intersect and no-merge keep new solid as the extended
            // option, while merge pairs with join. For example, 3 gives intersect with new solid,
            // and 5 gives merge with join. Any other code leaves both options as they were.
            if (option == 0)
            {
                m_BooleanOption = BooleanEnum.kBooleanNewSolid;
                m_ExtBooleanOption = BooleanEnum.kBooleanNewSolid;
            }
            else if (option == 1)
            {
                m_BooleanOption = BooleanEnum.kBooleanJoin;
                m_ExtBooleanOption = BooleanEnum.kBooleanJoin;
            }
            else if (option == 2)
            {
                m_BooleanOption = BooleanEnum.kBooleanCut;
                m_ExtBooleanOption = BooleanEnum.kBooleanCut;
            }
            else if (option == 3)
            {
                m_BooleanOption = BooleanEnum.kBooleanIntersect;
                m_ExtBooleanOption = BooleanEnum.kBooleanNewSolid;
            }
            else if (option == 4)
            {
                m_BooleanOption = BooleanEnum.kBooleanNoMerge;
                m_ExtBooleanOption = BooleanEnum.kBooleanNewSolid;
            }
            else if (option == 5)
            {
                m_BooleanOption = BooleanEnum.kBooleanMerge;
                m_ExtBooleanOption = BooleanEnum.kBooleanJoin;
            }
        }

        public void SetOperationTypeSurface(
                  bool bSurfaceOpentation
          )
        {

            mbSurfaceOperation = bSurfaceOpentation;

        }


        public void SetTargetComponentInstances(List<FreewayOccurrencePath> targetCompIns)
        {
            // The caller's list is kept itself rather than copied into the list made by the
            // constructor.
            m_AllTargetCI = targetCompIns;
        }

        public void SetUnionTarget(FreewayOccurrencePath unionTarget, Body targetBody, bool freezeUnionTarget)
        {
            // Intersect and no-merge always take the latest instance, drop any stored body and
            // lift the freeze.
            if (m_BooleanOption == BooleanEnum.kBooleanIntersect || m_BooleanOption == BooleanEnum.kBooleanNoMerge)
            {
                m_UnionTargetInstanceFrozen = false;
                m_UnionTargetBody = null;
                m_UnionTargetInstance = unionTarget;
            }
            else
            {
                // Otherwise a frozen target is kept, the first non-null body stays, and the freeze
                // is applied after the update. For example, calls with A, then B with freeze, then
                // C leave instance B together with A's body.
                if (m_UnionTargetInstanceFrozen == false)
                {
                    m_UnionTargetInstance = unionTarget;
                    if (m_UnionTargetBody == null)
                    {
                        m_UnionTargetBody = targetBody;
                    }
                }
                if (freezeUnionTarget == true)
                {
                    m_UnionTargetInstanceFrozen = true;
                }
            }
        }

        public void SetToolBodyOwnerCI(FreewayOccurrencePath toolBodyComponentInstance)
        {
            m_ToolBodyComponentInstance = toolBodyComponentInstance;
        }

        public bool DoesFaceToolBodyIntersect(TagIdType placementFace, Matrix3d placmementFaceTransf, Sketch profileSketch, Matrix3d sketchPathTransf)
        {
            List<TagIdType> faceList = null;
            List<int> faceTypeList = null;

            // The faces come from the overridable GetProfileFaces; DoesFacesIntersectWithFace then
            // carries out the test.
            GetProfileFaces(ref faceList, ref faceTypeList);

            return DoesFacesIntersectWithFace(placementFace, placmementFaceTransf, profileSketch, sketchPathTransf, faceList, faceTypeList);
        }

        public bool DoesFaceToolBodyCoincident(TagIdType placementFace, Matrix3d placmementFaceTransf, Sketch profileSketch, Matrix3d sketchPathTransf)
        {
            List<TagIdType> faceList = null;
            List<int> faceTypeList = null;

            GetProfileFaces(ref faceList, ref faceTypeList);

            return DoesFacesCoincidentWithFace(placementFace, placmementFaceTransf, profileSketch, sketchPathTransf, faceList, faceTypeList);
        }


        public void SetCreatingNewBody(bool creatingNewBody)
        {
            mCreatingNewBody = creatingNewBody;
        }

        public TagIdType GetResultBodyTagId()
        {
            return mResultBodyTagId;
        }


        /// <summary>
        /// The default gives two empty lists. Overrides fill faceList and faceTypeList in parallel,
        /// with one type per face.
        /// </summary>
        protected virtual void GetProfileFaces(ref List<TagIdType> faceList, ref List<int> faceTypeList)
        {
            faceList = new List<TagIdType>();
            faceTypeList = new List<int>();
        }


        #region Util

        private unsafe void CookIntersectingTargetBodyInInstance(FreewayOccurrencePath instance, BODY* toolBody)
        {
            // A body already found here or set by SetUnionTarget is kept. Only when none exists is
            // the instance searched for the body that meets the tool body, which is passed in
            // wrapped as an FIBody.
            if (m_UnionTargetBody == null)
            {
                m_UnionTargetBody = FIFeatureUtil.GetIntersectingBodyInInstance(instance, new FIBody((void*)toolBody));
            }
        }

        #endregion
    }
}
