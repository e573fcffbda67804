/*
 * Creates a height dimension between two circular edges. Execute resolves both edges to circular
 * arcs, projects their centers onto the annotation plane and converts them to root coordinates.
 * The centers are accepted only when the line between them runs along the first circle's normal.
 * The accepted points and a cursor-derived text point go to FIRealDwg.AddLinearDimension, and the
 * returned id is wrapped in a Freeway3DATwoCircleHeightDim whose text UV is computed before
 * AttachAndUpdateDimension. The two edge ids and paths set by the constructor are this class's
 * only state.
 */
using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
	public class FITwoCircleHeight3DACreateRequest : FIBaseDimensionRequest {
		FreewayOccurrencePath mEdge1Path;
		TagIdType mEdgeID1;
		FreewayOccurrencePath mEdge2Path;
		TagIdType mEdgeID2;

		public FITwoCircleHeight3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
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
			if (mBoundedPlane != null && GetCircularArc(mEdgeID1, mEdge1Path, ref c1) && GetCircularArc(mEdgeID2, mEdge2Path, ref c2)) {
				bool previewFlag = GetPreviewFlag();
				// byPreviewFlag is 1 for a non-preview request and 0 for a preview, so the
				// argument built from it equals !previewFlag; a preview gives 0 and passes false.
				Byte byPreviewFlag = (Byte)(!previewFlag ? 1 : 0);
				FreewayAnnotationPlane annotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, byPreviewFlag == 0 ? false : (bool)true);
				mFreewayAnnotationPlane = annotationPlane;
				Vector3d worldAlignment = annotationPlane.WorldPlaneNormal;
				Vector3d rootAlignment = WorldToRoot(worldAlignment);

				// Start and end point of the linear dimension (height)
				Point3d rootCenter1 = FIRealDwg.PointProjectToPlane(c1.center, mFreewayAnnotationPlane);
				Point3d rootCenter2 = FIRealDwg.PointProjectToPlane(c2.center, mFreewayAnnotationPlane);
				Point3d pt1 = WorldToRoot(rootCenter1);
				Point3d pt2 = WorldToRoot(rootCenter2);
				Point3d DimensionPointForStrategy1 = new Point3d();
				Point3d DimensionPointForStrategy2 = new Point3d();

				// Update the dimension points according to the calculated orientation.
				Vector3d worldNormal = c1.normal;
				// Only the first circle's normal is used for the orientation test.
				Vector3d rootNormal = WorldToRoot(worldNormal);
				Vector3d DimensionPointDifference = pt1 - pt2;
				// For example, with pt1 (0,0,5), pt2 (0,0,0) and a root normal along z, the
				// difference (0,0,5) is parallel, so both points are kept. With pt2 at (3,0,5) the
				// difference (-3,0,0) is not parallel, and both strategy points keep their new
				// Point3d() values.
				if (DimensionPointDifference.isParallelTo(rootNormal, Tol.defaultTol))
				{
					DimensionPointForStrategy1 = pt1;
					DimensionPointForStrategy2 = pt2;
				}
				// Equal strategy points, whether left unset by a failed parallel test or set from
				// coincident centers, mean no dimension is added.
				if (!DimensionPointForStrategy1.isEqualTo(DimensionPointForStrategy2, Tol.defaultTol)) {
					ulong rootBlockId = FIBaseDimensionRequest.GetRootComponentInstanceReferenceBlockId(GetFreewayDocument());
					Point3d pt3 = new Point3d(); // Text position of the dimension
					if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref pt3)) {
						// The dimension and the wrapper receive this computed text position, not
						// the raw cursor-derived point.
						pt3 = CalculateDistanceDimMiddleTextPosition(DimensionPointForStrategy1, DimensionPointForStrategy2, pt3);

						ulong dimensionId = FIRealDwg.AddLinearDimension(DimensionPointForStrategy1, DimensionPointForStrategy2,
						                                                 pt3, rootAlignment, rootBlockId,                 mFreewayAnnotationPlane.AnnotationPlaneName);

						Freeway3DATwoCircleHeightDim freeway3DATwoCircleHeightDim = new Freeway3DATwoCircleHeightDim(GetFreewayComponent(), mFreewayAnnotationPlane,
						                                                                         dimensionId, pt3, mEdgeID1, mEdge1Path, mEdgeID2, mEdge2Path);
						mgc3DADimension = freeway3DATwoCircleHeightDim;
						// CalculateTextUV runs after the wrapper is set as mgc3DADimension and
						// before AttachAndUpdateDimension.
						freeway3DATwoCircleHeightDim.CalculateTextUV(DimensionPointForStrategy1, DimensionPointForStrategy2, rootAlignment, pt3);

						AttachAndUpdateDimension();
					}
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
	}	// class FITwoCircleHeight3DACreateRequest
}
