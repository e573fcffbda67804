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
using Autodesk.Catalyst.Freeway.Components.FITag;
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
    public class FIOneCircleDiameter3DACreateRequest : FIBaseDimensionRequest
    {
        #region "Public methods"
        /// <summary>
        /// Constructor for FIOneCircleDiameter3DACreateRequest.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular drawing.</param>
        /// <param name="gcComponent">Pointer to the particular component that we will operate on.</param>
        /// <param name="boundedPlane">Bound plane that Circle Radial/Diameter lies.</param>
        /// <param name="cursorPoint">System Drawing Point of the cursor to attach the dimension.</param>
        /// <param name="edgeID">Id of the edge.</param>
        /// <param name="gcEdgePath">Occurrence path of the edge.</param>
        /// <param name="bForPreview">Boolean specifying whether this is for preview only or not.</param>
        public FIOneCircleDiameter3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, BoundedPlane boundedPlane,
            Point cursorPoint, TagIdType edgeID, FreewayOccurrencePath gcEdgePath, bool bForPreview)
            : base(gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
        {
            // The edge path and id together identify the circle that the diameter measures.
            mEdgePath = gcEdgePath;
            mEdgeID = edgeID;
        }

        /// <summary>
        /// Creates the diameter of the circle the edge projects to on the bounded plane.
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override unsafe void Execute(ref FreewayStatus status)
        {
            Point3d origin;
            double dRadius;
            // Nothing is created unless a bounded plane is set and the edge projects onto it as a circle.
            if (mBoundedPlane != null && GetProjectedEdgeCicularInfo(mBoundedPlane, mEdgePath, mEdgeID, &origin, &dRadius))
            {
                mFreewayAnnotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, !GetPreviewFlag());
                Vector3d rootNormal = WorldToRoot(mFreewayAnnotationPlane.WorldPlaneNormal);
                Point3d center = WorldToRoot(FIRealDwg.PointProjectToPlane(origin, mFreewayAnnotationPlane));
                Point3d textPoint = new Point3d();
                if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref textPoint))
                {
                    // The diameter runs through the center towards the text.
                    Vector3d toText = (textPoint - center).normal() * dRadius;
                    ulong dimensionId = FIRealDwg.AddDiametricDimension(center + toText, center - toText, textPoint, rootNormal,
                        GetRootComponentInstanceReferenceBlockId(GetFreewayDocument()), mFreewayAnnotationPlane.AnnotationPlaneName);
                    mgc3DADimension = new Freeway3DAOneCircleDiameterDim(GetFreewayComponent(), mFreewayAnnotationPlane, dimensionId, textPoint, mEdgeID, mEdgePath);
                    AttachAndUpdateDimension();
                }
            }
        }

        /// <summary>
        /// Reserved for validation work before executing operation.
        /// </summary>
        private void ValidateSheet3D()
        {
        }
        #endregion

        #region "Member Variables"

            /// <summary>
            /// The id is resolved relative to mEdgePath, so the two must come from the same pick.
            /// </summary>
            TagIdType mEdgeID;				// Id of the edge.
            FreewayOccurrencePath mEdgePath;		// occPath of the edge.
            
        #endregion
    }
}
