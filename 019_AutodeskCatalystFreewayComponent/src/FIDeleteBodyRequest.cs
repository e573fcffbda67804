/*
 * Declares the request for deleting bodies as a plain FIMultiBodyModificationRequest. It passes
 * the document and component to the base with preview set to false and adds no state of its own.
 * Its Dispose override frees nothing itself and forwards the disposing flag to the base class.
 */
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteBodyRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Preview is fixed at false, so this request is never built for preview.
        /// </summary>
        public FIDeleteBodyRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
            : base(gcDocument, gcComponent, false)
        {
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
                    // Placed in finally so the base cleanup runs even if freeing managed memory
                    // above were to throw.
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
