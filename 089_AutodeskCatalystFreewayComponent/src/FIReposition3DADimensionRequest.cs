using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	// This class represents a request to move the dimension located at a specific area on screen to
	// be moved or the dimension text to be moved and relocated.
	public class FIReposition3DADimensionRequest :FIBaseDimensionRequest 
	{
		/// <summary>
		/// This constructor passes the preview flag to the base; the one below omits it and uses
		/// the base default.
		/// </summary>
		public FIReposition3DADimensionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
												Freeway3DADimension dimension, bool dragText,
												Point3d cursorPoint, Point3d formerTextPoint, bool bForPreview) 
											: base (gcDocument, gcComponent, bForPreview)
		{
			try
			{
				// dimension may be null; Execute and CreateTransaction then do nothing.
				mgc3DADimension = dimension;
				mbDragText = dragText;
				mCursorPoint = cursorPoint;
				mFormerTextPoint = formerTextPoint;
			}
			catch 
			{
				base.Dispose(true);
				throw;
			}
		}	// contructor

		/// <summary>
		/// Same as the constructor above, without the preview flag.
		/// </summary>
		public FIReposition3DADimensionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
												Freeway3DADimension dimension, bool dragText,
												Point3d cursorPoint, Point3d formerTextPoint)
											: base (gcDocument, gcComponent)
		{
			try
			{
				mgc3DADimension = dimension;
				mbDragText = dragText;
				mCursorPoint = cursorPoint;
				mFormerTextPoint = formerTextPoint;
			}
			catch 
			{
				base.Dispose(true);
				throw;
			}
		}	// constructor

		// This method returns the cursor point
		public Point3d CursorPoint()
		{
			return mCursorPoint;
		}	// CursorPoint()

		// This method sets the cursor point
		public void SetCursorPoint(Point3d cursorPoint)
		{
			// Lets a drag reuse the same request, updating the target point before each Execute.
			mCursorPoint = cursorPoint;
		}	// SetCursorPoint(Point3d cursorPoint)

		// This method executes this request
		public override void Execute(ref FreewayStatus status)
		{
			// A null dimension makes Execute a no-op rather than an error.
			if (mgc3DADimension != null)
			{
				// Moves the text or the whole dimension, depending on mbDragText; the display node
				// is refreshed only after the geometry has changed.
				mgc3DADimension.UpdateFromDragPoint(mCursorPoint, mFormerTextPoint, mbDragText);
				mgc3DADimension.UpdateDimensionDisplayNode();
			}
		}	// Execute(ref FreewayStatus status)

		// This method creates this request's transaction
		public override void CreateTransaction(ref FreewayStatus status)
		{
			// Reads the dimension's point after Execute has moved it, so CreateTransaction must
			// run after Execute for Redo to get the new position.
			if (mgc3DADimension == null)
				return;
			Point3d temp = mgc3DADimension.PointOnDimension;
			mgcTransaction = new FIRepositionTransaction(GetFreewayDocument(),mgc3DADimension,
															mFormerTextPoint, temp, GetPreviewFlag());
			// A separate transaction is also recorded for the underlying drawing, with the same
			// preview flag.
			mgcRealDWGTransaction = new FIRealDWGTransaction(GetFreewayDocument(), GetPreviewFlag());
		}	// CreateTransaction(ref FreewayStatus status)

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// The finalizer path forwards to the base only.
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
					// Kept in finally so the base is always released on explicit disposal.
					base.Dispose(true);
				}
		}

		private bool mbDragText;		// true => user has entered the dimension text move mode, false => user has entered the dimension move mode
		private Point3d mFormerTextPoint; // The former text position (used for the rubber banding)
		private Point3d mCursorPoint;		// The 3D point of the cursor where the request is updating the dimension
		private FIRepositionTransaction mgcTransaction;	// reference object to the transaction object
	}
}
