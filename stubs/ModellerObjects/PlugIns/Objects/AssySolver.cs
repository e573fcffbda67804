// Stand-in for the modeller's object model: the solver a document solves its assembly constraints
// with (the modelling components provide it).
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public abstract class AssySolver
    {
        /// <summary>Solves every constraint of the document: null when it succeeds, else the error.</summary>
        public abstract FreewayErrorCode SolveAllConstraints();
    }
}
