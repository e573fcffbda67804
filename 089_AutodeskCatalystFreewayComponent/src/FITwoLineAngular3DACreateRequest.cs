using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// This request carries two line edges and the plane for an angular dimension; it does not
	/// override Execute.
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
