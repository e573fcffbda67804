/*
 * Creates a linear distance dimension between the centers of two circular edges. Execute resolves
 * both stored edges to circular arcs and gets the annotation plane for the bounded plane. It turns
 * the projected centers and a cursor-derived text point into root coordinates, then adds the
 * dimension through FIRealDwg.AddLinearDimension. The returned id is wrapped in a
 * Freeway3DATwoCircleLinearDim, which becomes mgc3DADimension before AttachAndUpdateDimension
 * runs.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// This request carries the two circular edges and the plane for a two circle linear dimension,
	/// and creates it between the circles' centers.
	/// </summary>
	public class FITwoCircleLinear3DACreateRequest : FIBaseDimensionRequest
	{
		FreewayOccurrencePath mEdge1Path;
		TagIdType mEdgeID1;
		FreewayOccurrencePath mEdge2Path;
		TagIdType mEdgeID2;

		public FITwoCircleLinear3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
											   											BoundedPlane boundedPlane,System.Drawing.Point cursorPoint,
											   											TagIdType edgeID1, FreewayOccurrencePath path1, TagIdType edgeID2, FreewayOccurrencePath path2, bool bForPreview)
											       :base (gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
		{
			try
			{
				mEdgeID1 = edgeID1;
				mEdge1Path = path1;
				mEdgeID2 = edgeID2;
				mEdge2Path = path2;
			}
			catch 
			{
				// If an assignment throws, the base part is disposed with true and the exception
				// is rethrown.
				base.Dispose(true);
				throw;
			}
		}

		public override void Execute(ref FreewayStatus stat) {
			CircArc3d c1 = null;
			CircArc3d c2 = null;
			// Both arcs must resolve and a bounded plane must be set, or Execute returns without
			// creating anything.
			if (mBoundedPlane != null && GetCircularArc(mEdgeID1, mEdge1Path, ref c1) && GetCircularArc(mEdgeID2, mEdge2Path, ref c2)) {
				// The third argument is the inverse of the preview flag; the plane is kept in
				// mFreewayAnnotationPlane.
				mFreewayAnnotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, !GetPreviewFlag());
				Vector3d rootAlignment = WorldToRoot(mFreewayAnnotationPlane.WorldPlaneNormal);
				// The centers, projected onto the annotation plane, are the distance's start and end point.
				Point3d pt1 = WorldToRoot(FIRealDwg.PointProjectToPlane(c1.center, mFreewayAnnotationPlane));
				Point3d pt2 = WorldToRoot(FIRealDwg.PointProjectToPlane(c2.center, mFreewayAnnotationPlane));
				Point3d pt3 = new Point3d(); // Text position of the dimension
				// If the cursor yields no text point, no dimension is added and mgc3DADimension is
				// left as it was.
				if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref pt3)) {
					// Both the added dimension and the wrapper receive this computed position, not
					// the raw cursor-derived point.
					pt3 = CalculateDistanceDimMiddleTextPosition(pt1, pt2, pt3);
					ulong dimensionId = FIRealDwg.AddLinearDimension(pt1, pt2, pt3, rootAlignment,
						GetRootComponentInstanceReferenceBlockId(GetFreewayDocument()), mFreewayAnnotationPlane.AnnotationPlaneName);
					mgc3DADimension = new Freeway3DATwoCircleLinearDim(GetFreewayComponent(), mFreewayAnnotationPlane, dimensionId, pt3, mEdgeID1, mEdge1Path, mEdgeID2, mEdge2Path);
					AttachAndUpdateDimension();
				}
			}
		}	// Execute(ref FreewayStatus stat)

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// p false forwards to base.Dispose(false); p true frees nothing of its own and calls
			// base.Dispose(true) in finally.
			if (!p) {
				base.Dispose(false);
				return;
			}
			else
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
		}
	}	// class FITwoCircleLinear3DACreateRequest
}
