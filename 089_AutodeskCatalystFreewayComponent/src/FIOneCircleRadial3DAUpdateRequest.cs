using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	// This class represents a request to update (reposition) a 3DA one circle radial dimension with a
	// new cursor point
	public class FIOneCircleRadial3DAUpdateRequest : FIBaseDimensionRequest
	{
		/// <summary>
		/// The dimension is optional here; the other constructor leaves mgc3DADimension as the base
		/// class set it, so callers must not assume it is non-null.
		/// </summary>
		public FIOneCircleRadial3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDimension,
												System.Drawing.Point cursorPoint, bool bForPreview)
											:base(gcDocument, gcComponent, cursorPoint, bForPreview)
		{
			try
			{
				mgc3DADimension = gcDimension;
			}
			catch 
			{
				// If the body throws, the base class is released here before the exception leaves,
				// because a half-built object is never handed to a caller who could dispose it.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Builds the request without a dimension, so nothing is assigned beyond what the base
		/// constructor sets up.
		/// </summary>
		public FIOneCircleRadial3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
												System.Drawing.Point cursorPoint, bool bForPreview)
											:base (gcDocument, gcComponent, cursorPoint, bForPreview)
		{
		}

		// Moves the text of the dimension named to the cursor, on the dimension's annotation plane.
		public override void Execute(ref FreewayStatus stat) {
			Point3d textPoint = new Point3d();
			if (mgc3DADimension != null && GetRootTextPointFromCursorPoint(LastCursorPoint, mgc3DADimension.AnnotationPlane, ref textPoint)) {
				mgc3DADimension.UpdateTextPoint(textPoint);
				mgc3DADimension.UpdateDimensionDisplayNode();
			}
		}	// Execute(ref FreewayStatus stat)

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// On the finalizer path only the base releases anything; this class holds no managed
			// state of its own to clean up.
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
					// The base is released in finally so that any cleanup added to the empty try
					// block cannot skip it.
					base.Dispose(true);
				}
		}
	}

}
