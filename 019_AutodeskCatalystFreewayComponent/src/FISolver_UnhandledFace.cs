/*
 * Solver error for a face tag that the solver cannot handle. Its message embeds the tag's string
 * form, and ErrorCode returns a new FWY_ERROR_SOLVER_FACE_NOT_HANDLED code object on each call.
 */
#pragma warning disable 1591

using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FISolver_UnhandledFace : FISolverError
    {
        private TagIdType mTag;
        
        public FISolver_UnhandledFace(TagIdType tag)
            : base(string.Format("Face for tag {0} cannot be handled by solver", tag.ToString()))
        {
            mTag = tag;
        }

        public override FreewayErrorCode ErrorCode() 
        { 
            return new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_SOLVER_FACE_NOT_HANDLED); 
        }
    }
}
#pragma warning restore 1591
