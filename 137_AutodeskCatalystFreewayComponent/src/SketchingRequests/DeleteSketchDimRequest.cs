using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
	/// <summary>
	/// Top-level bundle for delete sketch dim request
	/// </summary>
	public class DeleteSketchDimRequest : SketchingRequest
	{
		#region Constructor

		public DeleteSketchDimRequest() : base()
		{ 
		}

		public DeleteSketchDimRequest(DeleteSketchDimRequestData reqData) : base(reqData)
		{ 
		}

		#endregion

		#region Public Overrides

		/// <summary>
		/// This method executes the delete sketch dim request.
		/// </summary>
		/// <param name="status">To return whether or the request was executed successfully.</param>
		public override void Execute(ref FreewayStatus status)
		{
			// Any other request data type, a missing constraint or a constraint without a sketch
			// ends the request silently.
			DeleteSketchDimRequestData  theData = mRequestData as DeleteSketchDimRequestData;
			if (null == theData)
				return;

			SketchDimConstraint theConstraint = theData.DimConstraint;
			if (null == theConstraint)
				return;

			Sketch theSketch = theConstraint.Sketch;
			if (null == theSketch)
				return;

			// Removed before updating pinned dimensions so the update no longer sees the deleted
			// constraint.
			theSketch.DimConstraints.Remove(theConstraint);
			theSketch.UpdatePinnedDim();

			// The transaction records the sketch and constraint so deletion can be undone.
			new DeleteSketchDimTransaction(FreewayDocument, theSketch, theConstraint);
		}

		#endregion
	}
}
