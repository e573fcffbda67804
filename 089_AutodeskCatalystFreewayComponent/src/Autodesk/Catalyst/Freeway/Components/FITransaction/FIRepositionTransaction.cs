using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
	// This class represents a transaction where the dimension text gets repositioned.
	public class FIRepositionTransaction : FIFreewayTransaction
	{
		// The dimension to have its dimension text repositioned
		public FIRepositionTransaction(FreewayDocument gcDocument, Freeway3DADimension gcDimension,
										Point3d formerPoint, Point3d newTextPoint, 
										bool bPreview) : base(gcDocument, bPreview)
		{
			// If storing the fields fails, the transaction is disposed before the exception
			// propagates.
			try
			{
				mgcDimension = gcDimension;
				mFormerTextPoint = formerPoint;
				mNewTextPoint = newTextPoint;
			}
			catch 
			{
				Dispose();
				throw;
			}
		}	// constructor

		// This method undoes this transaction
		public override void Undo()
		{
			// Undo restores the text point captured before the move, so the former point must be
			// recorded before the dimension changes.
			mgcDimension.UpdateTextPoint(mFormerTextPoint );
		}	// Undo()

		// This method redoes this transaction
		public override void Redo()
		{
			// Redo reapplies the point recorded after the move; it does not recompute it from the
			// cursor.
			mgcDimension.UpdateTextPoint(mNewTextPoint);
		}	// Redo()

		// This method returns the size
		public override uint Size {
			// Reports a fixed size of 4 regardless of the stored points.
			get { return (uint) 4; }
		}

		public Point3d FormerTextPoint {
			get { return mFormerTextPoint; }
		}
		public Point3d NewTextPoint {
			get { return mNewTextPoint; }
		}

		/// <summary>
		/// Only a reference to the dimension is held, so Undo and Redo act on the live dimension
		/// object.
		/// </summary>
		private Freeway3DADimension mgcDimension;
		private Point3d mFormerTextPoint;
		private Point3d mNewTextPoint;
	}	// FIRepositionTransaction
}
