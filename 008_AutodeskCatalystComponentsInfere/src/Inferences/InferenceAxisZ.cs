/*
 * Declares a Z-axis inference that stores only a fixed position, with a matching solver. The
 * solver reports itself always enabled. Its Evaluate and ReEvaluate leave every context unchanged,
 * and Compare returns 0 for any pair.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    public class InferenceAxisZ : InferencePosition
    {
        /// <summary>
        /// The source argument is accepted but not forwarded, so Source and Target remain null.
        /// </summary>
        public InferenceAxisZ(InferenceSolver solver, Operand source, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, inferredPosition, weight)
        {
        }
    }


    public class InferenceAxisZSolver : InferenceSolver
    {
        /// <summary>
        /// The inferredPosition argument is not stored; only the evaluator reaches the base class.
        /// </summary>
        public InferenceAxisZSolver(InferenceEvaluator evaluator, Point3d inferredPosition)
            : base(evaluator)
        {}

        public override bool IsEnabled
        {
            get { return true; }
        }

        public override void Evaluate(InferenceSolverContext context)
        {
            switch (context.InferenceSolverStage)
            {
                case InferenceSolverStage.SolveInferencesWithOperands:
                    {
                        break;
                    }
                case InferenceSolverStage.SolveInferencesSourceless:
                    {
                        break;
                    }
            }
        }

        public override void ReEvaluate(InferenceSolverContext context)
        {}

        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            return 0;
        }
    }
}
