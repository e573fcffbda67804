using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// This request carries two concentric circular edges and the plane for a linear dimension
	/// between them; it does not override Execute.
	/// </summary>
	public class FITwoConcentricCircleLinear3DACreateRequest : FIBaseDimensionRequest
	{
		FreewayOccurrencePath mEdge1Path;
		TagIdType mEdgeID1;
		FreewayOccurrencePath mEdge2Path;
		TagIdType mEdgeID2;

		public FITwoConcentricCircleLinear3DACreateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
											   											BoundedPlane boundedPlane,System.Drawing.Point cursorPoint,
											   											TagIdType edgeID1, FreewayOccurrencePath path1, TagIdType edgeID2, FreewayOccurrencePath path2, bool bForPreview)
											       :base (gcDocument, gcComponent, boundedPlane, cursorPoint, bForPreview)
		{
			// If storing the edges fails, the base is disposed and the exception rethrown.
			try
			{
				mEdge1Path = path1;
				mEdgeID1 = edgeID1;
				mEdge2Path = path2;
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
	}	// class FITwoConcentricCircleLinear3DACreateRequest
}
