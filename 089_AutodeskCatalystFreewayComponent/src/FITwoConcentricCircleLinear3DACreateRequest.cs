using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// This request carries two concentric circular edges and the plane for a linear dimension
	/// between them, and creates it.
	/// </summary>
	public class FITwoConcentricCircleLinear3DACreateRequest : FIBaseDimensionRequest
	{
		FreewayOccurrencePath mEdge1Path;
		TagIdType mEdgeID1;
		FreewayOccurrencePath mEdge2Path;
		TagIdType mEdgeID2;

		public FITwoConcentricCircleLinear3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
											   											BoundedPlane boundedPlane,System.Drawing.Point cursorPoint,
											   											TagIdType edgeID1, FreewayOccurrencePath path1, TagIdType edgeID2, FreewayOccurrencePath path2, bool bForPreview)
											       :base (gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
		{
			// If storing the edges fails, the base is disposed and the exception rethrown.
			try
			{
				mEdge1Path = path1;
				mEdgeID1 = edgeID1;
				mEdge2Path = path2;
				mEdgeID2 = edgeID2;
			}
			catch 
			{
				base.Dispose(true);
				throw;
			}
		}

		public override unsafe void Execute(ref FreewayStatus stat) {
			Point3d origin1, origin2;
			double dRadius1, dRadius2;
			// Nothing is created unless a bounded plane is set and both edges project onto it as circles.
			if (mBoundedPlane != null && GetProjectedEdgeCicularInfo(mBoundedPlane, mEdge1Path, mEdgeID1, &origin1, &dRadius1)
				&& GetProjectedEdgeCicularInfo(mBoundedPlane, mEdge2Path, mEdgeID2, &origin2, &dRadius2)) {
				mFreewayAnnotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, !GetPreviewFlag());
				Vector3d rootAlignment = WorldToRoot(mFreewayAnnotationPlane.WorldPlaneNormal);
				Point3d center = WorldToRoot(FIRealDwg.PointProjectToPlane(origin1, mFreewayAnnotationPlane));
				Point3d pt3 = new Point3d(); // Text position of the dimension
				if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref pt3)) {
					// The distance between the circles is measured along the radius towards the text.
					Vector3d toText = (pt3 - center).normal();
					Point3d pt1 = center + toText * dRadius1;
					Point3d pt2 = center + toText * dRadius2;
					pt3 = CalculateDistanceDimMiddleTextPosition(pt1, pt2, pt3);
					ulong dimensionId = FIRealDwg.AddLinearDimension(pt1, pt2, pt3, rootAlignment,
						GetRootComponentInstanceReferenceBlockId(GetFreewayDocument()), mFreewayAnnotationPlane.AnnotationPlaneName);
					mgc3DADimension = new Freeway3DATwoConcentricCircleLinearDim(GetFreewayComponent(), mFreewayAnnotationPlane, dimensionId, pt3, mEdgeID1, mEdge1Path, mEdgeID2, mEdge2Path);
					AttachAndUpdateDimension();
				}
			}
		}	// Execute(ref FreewayStatus stat)

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// The finalizer path forwards to the base.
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
					// Base cleanup is in finally so it always runs.
					base.Dispose(true);
				}
		}
	}	// class FITwoConcentricCircleLinear3DACreateRequest
}
