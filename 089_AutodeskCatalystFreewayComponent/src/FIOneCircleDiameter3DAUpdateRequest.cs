using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Body;
using Autodesk;
using Autodesk.Catalyst.Components.Body.SubEntities;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Utility;
using Autodesk.Catalyst.Components.Common;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.SE;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.AD;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Storage;

using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Represents a request to modify a dimension in the document.
    /// <para>This class provides members for determinining the dimension scale.</para>
    /// </summary>
    /// <seealso cref="FIBaseDimensionRequest"/>
    public class FIOneCircleDiameter3DAUpdateRequest : FIBaseDimensionRequest
    {
        #region "Public methods"
        /// <summary>
        /// Constructor for FIOneCircleDiameter3DAUpdateRequest.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular drawing.</param>
        /// <param name="gcComponent">Pointer to the particular component that we will operate on.</param>
        /// <param name="gcDimension">Pointer to the particular dimension that we will update.</param>
        /// <param name="cursorPoint">System Drawing Point of the cursor to attach the dimension.</param>
        /// <param name="bForPreview">Boolean specifying whether this is for preview only or not.</param>
        public FIOneCircleDiameter3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDimension,
            Point cursorPoint, bool bForPreview)
            : base(gcDocument, gcComponent, cursorPoint, bForPreview)
        {
            // This is the existing diameter dimension to reposition. The cursor point gives its
            // new text location.
            mgc3DADimension = gcDimension;
        }

        /// <summary>
        /// Constructor for FIOneCircleDiameter3DAUpdateRequest.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular drawing.</param>
        /// <param name="gcComponent">Pointer to the particular component that we will operate on.</param>
        /// <param name="cursorPoint">System Drawing Point of the cursor to attach the dimension.</param>
        /// <param name="bForPreview">Boolean specifying whether this is for preview only or not.</param>
        public FIOneCircleDiameter3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
            Point cursorPoint, bool bForPreview)
            : base(gcDocument, gcComponent, cursorPoint, bForPreview) { }

        /// <summary>
        /// Moves the text of the dimension named to the cursor, on the dimension's annotation plane.
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void Execute(ref FreewayStatus status)
        {
            Point3d textPoint = new Point3d();
            if (mgc3DADimension != null && GetRootTextPointFromCursorPoint(LastCursorPoint, mgc3DADimension.AnnotationPlane, ref textPoint))
            {
                mgc3DADimension.UpdateTextPoint(textPoint);
                mgc3DADimension.UpdateDimensionDisplayNode();
            }
        }

        /// <summary>
        /// Reserved for validation work before executing operation.
        /// </summary>
        private void ValidateSheet3D()
        {
        }
        #endregion
    }
}
