using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// This request carries two line edges and the plane for an angular dimension, and creates
	/// it.
	/// </summary>
	public class FITwoLineAngular3DACreateRequest : FIBaseDimensionRequest
	{
		FreewayOccurrencePath mEdge1Path;
		TagIdType mEdgeID1;
		FreewayOccurrencePath mEdge2Path;
		TagIdType mEdgeID2;

		// Constructor with the initial data required to create the dimension request
		public FITwoLineAngular3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
											   											BoundedPlane boundedPlane,System.Drawing.Point cursorPoint,
											   											TagIdType edgeID1, FreewayOccurrencePath gcOccPath1, TagIdType edgeID2, FreewayOccurrencePath gcOccPath2, bool bForPreview)
											       :base (gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
		{
			// If storing the edges fails, the base is disposed and the exception rethrown.
			try
			{
				mEdge1Path = gcOccPath1;
				mEdgeID1 = edgeID1;
				mEdge2Path = gcOccPath2;
				mEdgeID2 = edgeID2;
			}
			catch 
			{
				base.Dispose(true);
				throw;
			}
		}

		public override void Execute(ref FreewayStatus stat) {
			LineSeg3d line1 = null;
			LineSeg3d line2 = null;
			// Nothing is created unless a bounded plane is set and both edges resolve to lines.
			if (mBoundedPlane != null && GetLinearEdge(mEdgeID1, mEdge1Path, ref line1) && GetLinearEdge(mEdgeID2, mEdge2Path, ref line2)) {
				mFreewayAnnotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, !GetPreviewFlag());
				Vector3d rootNormal = WorldToRoot(mFreewayAnnotationPlane.WorldPlaneNormal);
				Point3d pt3 = new Point3d(); // Text position of the dimension
				if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref pt3)) {
					// The angle is between the lines as they project onto the annotation plane.
					ulong dimensionId = FIRealDwg.AddAngularDimension(WorldToRoot(FIRealDwg.PointProjectToPlane(line1.start, mFreewayAnnotationPlane)),
						WorldToRoot(FIRealDwg.PointProjectToPlane(line1.end, mFreewayAnnotationPlane)), WorldToRoot(FIRealDwg.PointProjectToPlane(line2.start, mFreewayAnnotationPlane)),
						WorldToRoot(FIRealDwg.PointProjectToPlane(line2.end, mFreewayAnnotationPlane)), pt3, rootNormal,
						GetRootComponentInstanceReferenceBlockId(GetFreewayDocument()), mFreewayAnnotationPlane.AnnotationPlaneName);
					Freeway3DATwoLineAngularDim angularDim = new Freeway3DATwoLineAngularDim(GetFreewayComponent(), mFreewayAnnotationPlane, dimensionId, pt3, mEdgeID1, mEdge1Path, mEdgeID2, mEdge2Path);
					mgc3DADimension = angularDim;
					angularDim.CaculateAngleTextUV();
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
	}	// class FITwoLineAngular3DACreateRequest
}
