using System;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
	// Generic class to implement Undo,Redo of objects from the UI
	public class FIAnnotationTransaction : FIFreewayTransaction
	{
		// <summary> Dimension that is being modified by transaction </summary>
		Freeway3DADimension mgcDimension;

		/// <param name="Freeway3DADimension">Dimension that is being modified</param>
		public FIAnnotationTransaction(FreewayDocument gcDocument, Freeway3DADimension gcDimension, [MarshalAs(UnmanagedType.U1)] bool bPreview)
			:base (gcDocument, bPreview)
		{
			// If the assignment throws, the flag stays false and the finally block disposes the
			// transaction.
			bool bConstructed = false;

			try
			{
				mgcDimension		= gcDimension;
				bConstructed		= true;
			}
			finally
			{
				// check in case base constructor throws an exception to cause this class to destruct
				if (!bConstructed)
				{
					Dispose();
				}
			}
		} // FIAnnotationTransaction


		/// <summary>
		/// Removes the Freeway3DADimension
		/// </summary>
		public override void Undo()
		{
			Freeway3DADimension gcDimension = mgcDimension as Freeway3DADimension;
			if (null != gcDimension)
			{
				// The dimension is detached from its plane and from the plane's component, and
				// redo adds it back in the same order.
				FreewayAnnotationPlane gcAP = gcDimension.AnnotationPlane;
				// The plane is read from the dimension itself, so that reference must still be set
				// at undo time.
				gcAP.RemoveFreeway3DADimension(gcDimension);
				gcAP.Component.RemoveDimension(gcDimension);
			}
		} // Undo


		/// <summary>
		/// Adds the Freeway3DADimension to the component
		/// </summary>
		public override void Redo()
		{
			Freeway3DADimension gcDimension = mgcDimension as Freeway3DADimension;
			if (null != gcDimension)
			{
				FreewayAnnotationPlane gcAP = gcDimension.AnnotationPlane;
				gcAP.AddFreeway3DADimension(gcDimension);
				gcAP.Component.AddDimension(gcDimension);
			}
		} // Redo

		// Returns the size of the object for base undo things
		public override UInt32 Size
		{
			// A fixed size is reported no matter how large the dimension is.
			get { return 4; }
		} // Size
	} // FIAnnotationTransaction
} // Autodesk.Catalyst.Freeway.Components.FITransaction
