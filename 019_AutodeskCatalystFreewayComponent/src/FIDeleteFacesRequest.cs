/*
 * Collects, per body, the face ids to delete, in the same way as the edge request. AddFace creates
 * a list for a new body id and registers the body with the base via AddBody. RemoveFace drops a
 * face and releases the body via RemoveBody when its list empties. Clear resets the dictionary
 * before the base. A flag set through SetCreateSurfaces is stored alongside, and Dispose adds no
 * cleanup of its own before calling the base.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FITag;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteFacesRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Maps a body id to the faces selected on that body; TagIdTypeComparer decides key
        /// equality.
        /// </summary>
        Dictionary<TagIdType, List<TagIdType>> mgcFaceLists = null;
        bool m_bCreateSurfaces = false;

        public FIDeleteFacesRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
            : base(gcDocument, gcComponent, false)
        {
            mgcFaceLists = new Dictionary<TagIdType, List<TagIdType>>(5, new TagIdTypeComparer());
        }

        /// <summary>
        /// Dispose of our memory
        /// </summary>
        [System.Runtime.Versioning.ResourceExposure(System.Runtime.Versioning.ResourceScope.None)]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Free any managed memory here
                }
                    // Now, call the base class.
                finally
                {
                    // Runs in finally so the base cleanup happens however the managed section
                    // ends.
                    base.Dispose(true);
                }
            }
            else
            {
                // Free any unmanaged memory here

                // Now, call the base class.
                base.Dispose(false);
            }
        }

        public void AddFace(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType faceID)
        {
            List<TagIdType> faceLists = null;

            // The first face for a body creates its list and registers the body once with the
            // base.
            if (!this.mgcFaceLists.TryGetValue(gcBodyId, out faceLists))
            {
                // Make a new one
                faceLists = new List<TagIdType>();

                this.mgcFaceLists.Add(gcBodyId, faceLists);

                AddBody(gcBodyId, gcFreewayBody);
            }

            // There is no duplicate check; a face added twice appears twice and needs two
            // RemoveFace calls.
            faceLists.Add(faceID);
        }

        public void RemoveFace(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType faceID)
        {
            List<TagIdType> faceLists = null;

            // Assumes the body id is present; otherwise faceLists is null and the Remove call
            // throws.
            this.mgcFaceLists.TryGetValue(gcBodyId, out faceLists);

            faceLists.Remove(faceID);

            // Remove body from dictionary if last face has been removed
            if (faceLists.Count == 0)
            {
                // Remove empty body
                this.mgcFaceLists.Remove(gcBodyId);

                // Keeps the base's bodies matching the dictionary keys: a body is dropped exactly
                // when it has no faces left.
                RemoveBody(gcBodyId, gcFreewayBody);
            }
        }

        public void Clear()
        {
            // Both stores are emptied, the dictionary first and then the base body bookkeeping.
            mgcFaceLists.Clear();
            base.Clear();
        }

        public void SetCreateSurfaces(bool bCreateSurfaces)
        {
            m_bCreateSurfaces = bCreateSurfaces;
        }

        private List<TagIdType> mSurfaceToSolidBodies = null;
        private List<TagIdType> mSolidToSurfaceBodies = null;
    }

}
