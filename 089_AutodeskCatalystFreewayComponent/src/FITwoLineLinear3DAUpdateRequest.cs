/*
 * Moves the text of an existing linear dimension to follow the cursor, for preview or update. A
 * constructor stores the dimension. Execute turns the last cursor point into a root text point on
 * that dimension's own annotation plane, writes it into the dimension and refreshes its display
 * node.
 */
using System.Runtime.ExceptionServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using System.Drawing;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Interfaces;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// class FITwoLineLinear3DAUpdateRequest, which is the help class to preview or update
    /// Two Line Linear 3D Angular Dimension
    /// </summary>
    public class FITwoLineLinear3DAUpdateRequest : FIBaseDimensionRequest
    {
        public FITwoLineLinear3DAUpdateRequest(FreewayDocument gcDocument,
                                         FreewayComponent gcComponent,
                                        Freeway3DADimension gcDimension,
                                        Point cursorPoint,
                                        bool bForPreview) : base(gcDocument, gcComponent, cursorPoint, bForPreview)
        {
            // A failure while storing the dimension leaves bSetupOk false, so the finally block
            // disposes the request before the exception propagates.
            bool bSetupOk = false;

            try
            {
                this.mgc3DADimension = gcDimension;
                bSetupOk = true;
            }
            finally
            {
                if (!bSetupOk)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// This overload stores no dimension, so Execute does nothing while mgc3DADimension is
        /// null.
        /// </summary>
        public FITwoLineLinear3DAUpdateRequest(FreewayDocument gcDocument,
                                         FreewayComponent gcComponent,
                                        Point cursorPoint,
                                        bool bForPreview) : base(gcDocument, gcComponent, cursorPoint, bForPreview)
        {
        }

        /// <summary>
        /// Moves the text of the dimension named to the cursor, on the dimension's annotation plane.
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void Execute(ref FreewayStatus status)
        {
            Point3d textPoint = new Point3d();
            // Nothing changes when the cursor point cannot be turned into a text point. Otherwise
            // the text point is stored before the display node is rebuilt, so the redraw uses the
            // new position.
            if (mgc3DADimension != null && GetRootTextPointFromCursorPoint(LastCursorPoint, mgc3DADimension.AnnotationPlane, ref textPoint))
            {
                mgc3DADimension.UpdateTextPoint(textPoint);
                mgc3DADimension.UpdateDimensionDisplayNode();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool explicitDisposing)
        {
            // Explicit disposal always ends in base.Dispose(true) through the finally block and
            // returns early, so base.Dispose(false) is reached only when explicitDisposing is
            // false.
            if (explicitDisposing)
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
    }
}
