/*
 * Holds the inputs of a request that separates lumps: a list of body ids to separate and a list of
 * empty body ids. The document, component and preview flag passed in with them go to
 * FIMultiBodyModificationRequest. The lists are stored as given, and Dispose frees nothing of its
 * own before handing the disposing flag to the base.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FISeparateLumpsRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Stored by reference, so later changes the caller makes to this list are seen here.
        /// </summary>
        private List<TagIdType> mBodiesToSeparate = null;
        /// <summary>
        /// Stored as passed, with no null check.
        /// </summary>
        private List<TagIdType> mEmptyBodies = null;

        /// <summary>
        /// Unlike the delete requests, which fix preview at false, this request takes the preview
        /// flag from the caller and forwards it to the base.
        /// </summary>
        public FISeparateLumpsRequest(List<TagIdType> bodiesToSeparate, List<TagIdType> emptyBodies, FreewayDocument gcDocument,
            FreewayComponent gcComponent, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            mBodiesToSeparate = bodiesToSeparate;
            mEmptyBodies = emptyBodies;
        }

        /// <summary>
        /// Dispose of our memory
        /// </summary>
        [System.Runtime.Versioning.ResourceExposure(System.Runtime.Versioning.ResourceScope.None)]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in the base Dispose with the matching flag; only the disposing
            // branch wraps that call in finally.
            if (disposing)
            {
                try
                {
                    // Free any managed memory here
                }
                finally
                {
                    // Now, call the base class.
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
    }
}
