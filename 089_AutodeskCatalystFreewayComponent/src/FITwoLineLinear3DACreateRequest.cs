using System.Runtime.ExceptionServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// class FITwoLineLinear3DACreateRequest, which is the help class to create
    /// Two Line Linear 3D Angular Dimension
    /// </summary>
    public class FITwoLineLinear3DACreateRequest : FIBaseDimensionRequest
    {
        private FITag.TagIdType mEdgeID1;
        private FITag.TagIdType mEdgeID2;
        private FreewayOccurrencePath mEdge1Path;
        private FreewayOccurrencePath mEdge2Path;


        /// <summary>
        /// Edge 1 and edge 2 are stored in argument order, so swapping the arguments swaps which
        /// edge and path each field holds.
        /// </summary>
        public FITwoLineLinear3DACreateRequest(FreewayDocument gcDocument,
                                                    FreewayComponent gcComponent,
                                                    BoundedPlane boundedPlane,
                                                    Point cursorPoint,
                                                    FITag.TagIdType edgeID1,
                                                    FreewayOccurrencePath gcPath1,
                                                    FITag.TagIdType edgeID2,
                                                    FreewayOccurrencePath gcPath2,
                                                    bool bForPreview) : base(gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
        {
            // Stays false until every field is stored; if an exception escapes first, the finally
            // block disposes the base, since the caller never receives the object.
            bool flag = false;

            try
            {
                this.mEdgeID1 = edgeID1;
                this.mEdge1Path = gcPath1;
                this.mEdgeID2 = edgeID2;
                this.mEdge2Path = gcPath2;

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Lets this method's handlers see corrupted-state exceptions, which .NET 4.0 otherwise
        /// withholds from managed code.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool explicitDisposing)
        {
            if (explicitDisposing)
            {
                try
                {
                     
                }
                finally
                {
                    // Base cleanup runs even if the explicit-dispose work throws.
                    base.Dispose(true);
                }

                // Keeps base.Dispose(false) from also running on the explicit path.
                return;
            }

            base.Dispose(false);
        
        }
    }
}
