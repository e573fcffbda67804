using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.Components.FITransaction;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Records a plane move as old and new locations; undo and redo swap between them.
	/// </summary>
	public class FIAnnotationPlaneUpdateTransaction : FIFreewayTransaction
	{
		AnnotationPlane	mgcAnnotationPlane;
		BoundedPlane	mgcOldLocation;
		BoundedPlane	mgcNewLocation;

		/// <summary>
		/// Annotation Plane Edit Transaction
		/// </summary>
		/// <param name="gcDocument">FreewayDocument</param>
		/// <param name="gcAnnotationPlane">FreewayAnnotationPlane to operate on</param>
		/// <param name="gcOldLocation">Old BoundedPlane location</param>
		/// <param name="gcNewLocation">New BoundedPlane location</param>
		/// <param name="bPreview">True if this is just a preview</param>
		public FIAnnotationPlaneUpdateTransaction(FreewayDocument gcDocument, FreewayAnnotationPlane gcAnnotationPlane, BoundedPlane gcOldLocation, BoundedPlane gcNewLocation, [MarshalAs(UnmanagedType.U1)] bool bPreview)
			: base(gcDocument, bPreview)
		{
			bool bConstructed = false;

			try
			{
				mgcAnnotationPlane	= gcAnnotationPlane;
				mgcOldLocation		= gcOldLocation;
				mgcNewLocation		= gcNewLocation;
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
		} // FIAnnotationPlaneUpdateTransaction


		/// <summary>
		/// Undo
		/// </summary>
		public override void Undo()
		{
			FreewayAnnotationPlane gcAnnotationPlane = mgcAnnotationPlane as FreewayAnnotationPlane;
			if (null != gcAnnotationPlane)
			{
				gcAnnotationPlane.Location = mgcOldLocation;
				// Dimensions are refreshed after the move so they follow the plane's new location.
				gcAnnotationPlane.UpdateDimensions();
			}
		} // Undo


		/// <summary>
		/// Redo
		/// </summary>
		public override void Redo()
		{
			FreewayAnnotationPlane gcAnnotationPlane = mgcAnnotationPlane as FreewayAnnotationPlane;
			if (null != gcAnnotationPlane)
			{
				gcAnnotationPlane.Location = mgcNewLocation;
				gcAnnotationPlane.UpdateDimensions();
			}
		} // Redo
	} // FIAnnotationPlaneUpdateTransaction
} // namespace Autodesk.Catalyst.Freeway.Components.FIRequests
