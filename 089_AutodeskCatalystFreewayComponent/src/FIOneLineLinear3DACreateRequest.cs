/*
 * Creates a linear dimension along one line edge. Execute resolves the stored edge id and path to
 * a line segment and gets the annotation plane for the bounded plane. It converts the projected
 * ends and a cursor-derived text point into root coordinates, adds a linear dimension through
 * FIRealDwg, and wraps the returned id in a Freeway3DAOneLineLinearDim. The bounded plane, cursor
 * point, preview flag and mgc3DADimension come from FIBaseDimensionRequest; the edge id and path
 * are this class's only state.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	// This class represents a request to create a 3DA dimension
	public class FIOneLineLinear3DACreateRequest : FIBaseDimensionRequest
	{
		TagIdType mEdgeID;
		FreewayOccurrencePath mEdgePath;

		public FIOneLineLinear3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
											   											BoundedPlane boundedPlane,System.Drawing.Point cursorPoint,
											   											TagIdType edgeID, FreewayOccurrencePath gcEdgePath, bool bForPreview)
											       :base (gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
		{
			try
			{
				mEdgeID = edgeID;
				mEdgePath = gcEdgePath;
			}
			catch 
			{
				// If an assignment throws, the base part is disposed with true and the same
				// exception is rethrown.
				base.Dispose(true);
				throw;
			}
		}

		public override void Execute(ref FreewayStatus stat) {
			LineSeg3d line = null;
			// Nothing is created unless a bounded plane is set and the edge resolves to a line.
			if (mBoundedPlane != null && GetLinearEdge(mEdgeID, mEdgePath, ref line)) {
				// The plane is kept in mFreewayAnnotationPlane for later steps, and the third
				// argument is the inverse of the preview flag.
				mFreewayAnnotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(GetFreewayComponent(), mBoundedPlane, !GetPreviewFlag());
				Vector3d rootAlignment = WorldToRoot(mFreewayAnnotationPlane.WorldPlaneNormal);
				// The line's ends, projected onto the annotation plane, are the length's start and end point.
				Point3d pt1 = WorldToRoot(FIRealDwg.PointProjectToPlane(line.start, mFreewayAnnotationPlane));
				Point3d pt2 = WorldToRoot(FIRealDwg.PointProjectToPlane(line.end, mFreewayAnnotationPlane));
				Point3d pt3 = new Point3d(); // Text position of the dimension
				// If no text point can be derived from the cursor, no dimension is added and
				// mgc3DADimension is not touched.
				if (GetRootTextPointFromCursorPoint(LastCursorPoint, mFreewayAnnotationPlane, ref pt3)) {
					// The raw cursor-derived point is replaced here, so both the added dimension
					// and the wrapper get the position computed from pt1, pt2 and it.
					pt3 = CalculateDistanceDimMiddleTextPosition(pt1, pt2, pt3);
					ulong dimensionId = FIRealDwg.AddLinearDimension(pt1, pt2, pt3, rootAlignment,
						GetRootComponentInstanceReferenceBlockId(GetFreewayDocument()), mFreewayAnnotationPlane.AnnotationPlaneName);
					// The wrapper keeps the id returned by AddLinearDimension, the adjusted text
					// point and the edge id and path. It becomes mgc3DADimension before
					// AttachAndUpdateDimension runs.
					mgc3DADimension = new Freeway3DAOneLineLinearDim(GetFreewayComponent(), mFreewayAnnotationPlane, dimensionId, pt3, mEdgeID, mEdgePath);
					AttachAndUpdateDimension();
				}
			}
		}	// Execute(ref FreewayStatus stat)

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// With p false only the base's false path runs; with p true this class frees nothing
			// of its own and calls base.Dispose(true) from the finally block.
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
	}
}
