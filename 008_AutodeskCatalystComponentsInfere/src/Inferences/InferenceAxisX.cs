/*
 * Declares an X-axis inference that stores only a fixed position, with a matching solver. The
 * solver reports itself always enabled. Its Evaluate and ReEvaluate leave every context unchanged,
 * and Compare ranks any two inferences as equal.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;
namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    public class InferenceAxisX : InferencePosition
    {
        /// <summary>
        /// The source argument is accepted but not forwarded, so Source and Target remain null.
        /// </summary>
        public InferenceAxisX(InferenceSolver solver, Operand source, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, inferredPosition, weight)
        {
        }
    }

    public class InferenceAxisXSolver : InferenceSolver
    {
        public InferenceAxisXSolver(InferenceEvaluator evaluator)
            : base(evaluator)
        {
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// No stage produces an inference: both matched cases break immediately and others are
        /// skipped.
        /// </summary>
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
        {
        }

        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            return 0;
        }
    }
}
