/*
 * Declares TangentCircleSolver, which has only an empty constructor and no state.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIDCM2Solver
{
    public class TangentCircleSolver
    {
        public TangentCircleSolver()
        {
        }
    }
}
