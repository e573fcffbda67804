/*
 * Builds a linear distance dimension between two straight model edges. The constructor only
 * records each edge's tag and occurrence path. Execute later resolves both edges to line segments
 * and measures from the first segment's start to its perpendicular foot on the second line. It
 * projects both ends onto the annotation plane and adds the dimension, with its text placed from
 * the last cursor point.
 */
using System.Runtime.ExceptionServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using System.Drawing;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// class FITwoLineLinear3DACreateRequest, which is the help class to create
    /// Two Line Linear 3D Angular Dimension
    /// </summary>
    public class FITwoLineLinear3DACreateRequest : FIBaseDimensionRequest
    {
        /// <summary>
        /// Each edge is kept as a tag and occurrence path pair, and both pairs are passed on to the
        /// new dimension object so it refers to the same edges.
        /// </summary>
        private FITag.TagIdType mEdgeID1;
        private FITag.TagIdType mEdgeID2;
        private FreewayOccurrencePath mEdge1Path;
        private FreewayOccurrencePath mEdge2Path;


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
            // If anything in the try block throws, bSetupOk stays false, and the finally block
            // disposes the partly built request before the exception leaves the constructor.
            bool bSetupOk = false;

            try
            {
                this.mEdgeID1 = edgeID1;
                this.mEdge1Path = gcPath1;
                this.mEdgeID2 = edgeID2;
                this.mEdge2Path = gcPath2;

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
        /// Creates the distance between the two parallel lines, from the first line's start to its foot on the second.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            LineSeg3d line1 = null;
            LineSeg3d line2 = null;
            // Nothing is created unless a bounded plane is set and both edges resolve to lines.
            if (mBoundedPlane != null && GetLinearEdge(this.mEdgeID1, this.mEdge1Path, ref line1) && GetLinearEdge(this.mEdgeID2, this.mEdge2Path, ref line2))
            {
                mFreewayAnnotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, !GetPreviewFlag());
                Vector3d rootAlignment = WorldToRoot(mFreewayAnnotationPlane.WorldPlaneNormal);
                // The line through line2 is unbounded, so the foot can lie beyond the segment's
                // ends. For example, if line1 starts at (0,0,0) and line2 runs from (5,3,0) along
                // (0,1,0), the foot is (5,0,0).
                Point3d foot = new Line3d(line2.start, line2.direction).closestPointTo(line1.start);
                // Both ends are projected onto the annotation plane before they are converted to
                // root coordinates, so the dimension spans the in-plane distance between the
                // projected points.
                Point3d pt1 = WorldToRoot(FIRealDwg.PointProjectToPlane(line1.start, mFreewayAnnotationPlane));
                Point3d pt2 = WorldToRoot(FIRealDwg.PointProjectToPlane(foot, mFreewayAnnotationPlane));
                Point3d pt3 = new Point3d(); // Text position of the dimension
                // If no text point can be derived from the cursor, no drawing dimension is added
                // and no dimension object is made.
                if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref pt3))
                {
                    pt3 = CalculateDistanceDimMiddleTextPosition(pt1, pt2, pt3);
                    // The returned id ties the drawing dimension to the new dimension object,
                    // which also keeps the text point and both edge pairs.
                    ulong dimensionId = FIRealDwg.AddLinearDimension(pt1, pt2, pt3, rootAlignment,
                        GetRootComponentInstanceReferenceBlockId(GetFreewayDocument()), mFreewayAnnotationPlane.AnnotationPlaneName);
                    mgc3DADimension = new Freeway3DATwoLineLinearDim(GetFreewayComponent(), mFreewayAnnotationPlane, dimensionId, pt3,
                        this.mEdgeID1, this.mEdge1Path, this.mEdgeID2, this.mEdge2Path);
                    AttachAndUpdateDimension();
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool explicitDisposing)
        {
            // An explicit dispose reaches base.Dispose(true) through the finally block, even if
            // the try block throws, and then returns. base.Dispose(false) therefore runs only on
            // the non-explicit path.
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
