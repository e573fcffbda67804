using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Solver error raised when a face tag is not one the tweaker knows (no current or original
	/// tag for it).
	/// </summary>
	public class FISolver_FaceNotFound : FISolverError
	{
		public FISolver_FaceNotFound(TagIdType tag)
			: base(string.Format("Face for tag {0} not found by solver", tag))
		{
		}

		public override FreewayErrorCode ErrorCode()
		{
			return new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_SOLVER_FACE_NOT_FOUND);
		}
	}
}
