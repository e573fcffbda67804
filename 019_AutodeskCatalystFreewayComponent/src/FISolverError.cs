using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// A failure of the constraint solve; the tweaker turns it into an error status. Kinds of
    /// failure give their own status code.
    /// </summary>
    public class FISolverError : Exception
    {
        public FISolverError(string message)
            : base(message)
        {
        }

        public virtual FreewayErrorCode ErrorCode()
        {
            return new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_SOLVER_INCONSISTENT_CONSTRAINTS);
        }
    }
}
