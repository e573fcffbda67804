/*
 * Moves the text of an existing two-line angular dimension. Execute converts the last cursor point
 * to a root text point on the dimension's annotation plane, applies it through UpdateTextPoint,
 * then refreshes the display node.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class FITwoLineAngular3DAUpdateRequest : FIBaseDimensionRequest
	{
		public FITwoLineAngular3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDimension,
												System.Drawing.Point cursorPoint, bool bForPreview)
										: base(gcDocument, gcComponent, cursorPoint, bForPreview)
		{
			try
			{
				mgc3DADimension = gcDimension;
			}
			catch 
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// This constructor assigns no dimension, so Execute does nothing while mgc3DADimension is
		/// null.
		/// </summary>
		public FITwoLineAngular3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
												System.Drawing.Point cursorPoint, bool bForPreview)
										: base (gcDocument, gcComponent, cursorPoint, bForPreview)
		{
		}

		// Moves the text of the dimension named to the cursor, on the dimension's annotation plane.
		public override void Execute(ref FreewayStatus stat) {
			Point3d textPoint = new Point3d();
			// A null dimension or a failed cursor-to-text conversion leaves the dimension
			// unchanged.
			if (mgc3DADimension != null && GetRootTextPointFromCursorPoint(LastCursorPoint, mgc3DADimension.AnnotationPlane, ref textPoint)) {
				mgc3DADimension.UpdateTextPoint(textPoint);
				mgc3DADimension.UpdateDimensionDisplayNode();
			}
		}	// Execute(ref FreewayStatus stat)

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// p true has nothing of its own to free and only calls base.Dispose(true) from
			// finally.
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
