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
		/// <summary>
		/// The edge is kept as an id plus an occurrence path, which together locate it in the
		/// component's assembly.
		/// </summary>
		TagIdType mEdgeID;
		FreewayOccurrencePath mEdgePath;

		/// <summary>
		/// This constructor takes a bounded plane, which the annotation plane is later derived
		/// from; the update requests do not take one.
		/// </summary>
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
				// Releases the base on a failed construction, then rethrows the original exception
				// unchanged.
				base.Dispose(true);
				throw;
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// Disposing from the finalizer touches no other managed objects and defers fully to
			// the base.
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
					// Runs in finally so the base cleanup still happens if this class ever adds
					// its own cleanup that throws.
					base.Dispose(true);
				}
		}
	}
}
