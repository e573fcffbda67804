using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.Components.FITransaction;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Records that a new annotation plane was added, so undo removes it from its component and
	/// redo adds it back.
	/// </summary>
	public class FIAnnotationPlaneTransaction : FIFreewayTransaction
	{
		AnnotationPlane mgcAnnotationPlane;

		public FIAnnotationPlaneTransaction(FreewayDocument gcDocument, AnnotationPlane gcAnnotationPlane, [MarshalAs(UnmanagedType.U1)] bool bPreview)
			:base(gcDocument, bPreview)
		{
			bool bConstructed = false;

			try
			{
				mgcAnnotationPlane	= gcAnnotationPlane;
				bConstructed				= true;
			}
			finally
			{
				// check in case base constructor throws an exception to cause this class to destruct
				if (!bConstructed)
				{
					Dispose();
				}
			}
		} // FIAnnotationPlaneTransaction

		/// <summary>
		/// Removes the annotation plane from the component
		/// </summary>
		public override void Undo()
		{
			// Anything other than a FreewayAnnotationPlane makes undo and redo do nothing.
			FreewayAnnotationPlane gcAnnotationPlane = mgcAnnotationPlane as FreewayAnnotationPlane;
			if (null != gcAnnotationPlane)
			{
				gcAnnotationPlane.Component.AnnotationPlanes.Remove(gcAnnotationPlane);
			}
		} // Undo


		/// <summary>
		/// Adds the annotation plane to the component
		/// </summary>
		public override void Redo()
		{
			FreewayAnnotationPlane gcAnnotationPlane = mgcAnnotationPlane as FreewayAnnotationPlane;
			if (null != gcAnnotationPlane)
			{
				gcAnnotationPlane.Component.AnnotationPlanes.Add(gcAnnotationPlane);
			}
		} // Redo
	} // FIAnnotationPlaneTransaction
}
