using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// This class is a request to update a two circle linear 3DA dimension with a new cursor point.
	/// </summary>
	public class FITwoCircleLinear3DAUpdateRequest : FIBaseDimensionRequest
	{
		/// <summary>
		/// On failure the base is disposed before the exception is rethrown.
		/// </summary>
		public FITwoCircleLinear3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDimension,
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
		/// Variant without a dimension to update.
		/// </summary>
		public FITwoCircleLinear3DAUpdateRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
												System.Drawing.Point cursorPoint, bool bForPreview)
										: base (gcDocument, gcComponent, cursorPoint, bForPreview)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// The finalizer path only forwards to the base.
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
					// Base cleanup always runs on explicit disposal.
					base.Dispose(true);
				}
		}
	}
}
