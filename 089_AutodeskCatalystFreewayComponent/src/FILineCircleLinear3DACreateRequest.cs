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
    /// Represents a request to modify a LineCircleLinear3DA in the document.
    /// <para>This class provides members for determinining the dimension scale.</para>
    /// </summary>
    /// <seealso cref="FIBaseDimensionRequest"/>
    public class FILineCircleLinear3DACreateRequest : FIBaseDimensionRequest
    {

        #region "Public methods"
        /// <summary>
        /// Constructor for FILineCircleLinear3DACreateRequest.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document that contains the particular drawing.</param>
        /// <param name="gcComponent">Pointer to the particular component that we will operate on.</param>
        /// <param name="boundedPlane">Bound plane that Circle Radial/Diameter lies.</param>
        /// <param name="cursorPoint">System Drawing Point of the cursor to attach the dimension.</param>
        /// <param name="edgeID1">Id of the line edge.</param>
        /// <param name="gcEdge1Path">Occurrence path of the line edge.</param>
        /// <param name="edgeID2">Id of the circle edge.</param>
        /// <param name="gcEdge2Path">Occurrence path of the circle edge.</param>
        /// <param name="bForPreview">Boolean specifying whether this is for preview only or not.</param>
        public FILineCircleLinear3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, BoundedPlane boundedPlane,
            Point cursorPoint, TagIdType edgeID1, FreewayOccurrencePath gcEdge1Path, TagIdType edgeID2, FreewayOccurrencePath gcEdge2Path,
            bool bForPreview)
            : base(gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
        {
            // Edge 1 is the line edge and edge 2 the circle edge (Execute also takes them the other
            // way round). The ids and paths are stored in pairs.
            mEdge1Path = gcEdge1Path;
            mEdgeID1 = edgeID1;
            mEdge2Path = gcEdge2Path;
            // Each id is meaningful only together with its own occurrence path.
            mEdgeID2 = edgeID2;
        }

        /// <summary>
        /// Creates the distance from the circle's center to the line, the edges taken in either order.
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void Execute(ref FreewayStatus status)
        {
            LineSeg3d line = null;
            CircArc3d circle = null;
            // Nothing is created unless a bounded plane is set and one edge resolves to a line, the other to a circle
            // (the command passes the circle first when it was picked first).
            if (mBoundedPlane != null && (GetLinearEdge(mEdgeID1, mEdge1Path, ref line) && GetCircularArc(mEdgeID2, mEdge2Path, ref circle)
                || GetCircularArc(mEdgeID1, mEdge1Path, ref circle) && GetLinearEdge(mEdgeID2, mEdge2Path, ref line)))
            {
                mFreewayAnnotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, !GetPreviewFlag());
                Vector3d rootAlignment = WorldToRoot(mFreewayAnnotationPlane.WorldPlaneNormal);
                Point3d foot = new Line3d(line.start, line.direction).closestPointTo(circle.center);
                Point3d pt1 = WorldToRoot(FIRealDwg.PointProjectToPlane(foot, mFreewayAnnotationPlane));
                Point3d pt2 = WorldToRoot(FIRealDwg.PointProjectToPlane(circle.center, mFreewayAnnotationPlane));
                Point3d pt3 = new Point3d(); // Text position of the dimension
                if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref pt3))
                {
                    pt3 = CalculateDistanceDimMiddleTextPosition(pt1, pt2, pt3);
                    ulong dimensionId = FIRealDwg.AddLinearDimension(pt1, pt2, pt3, rootAlignment,
                        GetRootComponentInstanceReferenceBlockId(GetFreewayDocument()), mFreewayAnnotationPlane.AnnotationPlaneName);
                    mgc3DADimension = new Freeway3DALineCircleLinearDim(GetFreewayComponent(), mFreewayAnnotationPlane, dimensionId, pt3,
                        mEdgeID1, mEdge1Path, mEdgeID2, mEdge2Path);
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
            /// member variable <code>mEdgeID1</code> - Id of the line edge.
            /// </summary>
            TagIdType mEdgeID1;
            
            /// <summary>
            /// member variable <code>mEdge1Path</code> - occPath of the line edge.
            /// </summary>
            FreewayOccurrencePath mEdge1Path;

            /// <summary>
            /// member variable <code>mEdgeID2</code> - Id of the circle edge.
            /// </summary>
            TagIdType mEdgeID2;
            
            /// <summary>
            /// member variable <code>mEdge2Path</code> - occPath of the circle edge.
            /// </summary>
            FreewayOccurrencePath mEdge2Path;
            
        #endregion
    }
}
