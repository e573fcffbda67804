using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Inferencing.Properties;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// An inference solver for parallel inferences.
    /// </summary>
    public class InferenceParallelSolver : InferenceSolver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceParallelSolver"/> class.
        /// </summary>
        /// <param name="evaluator">The inference evaluator associated with this solver.</param>
        public InferenceParallelSolver(InferenceEvaluator evaluator)
            : base(evaluator)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>Returns true if enabled; otherwise returns false.</value>
        public override bool IsEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Evaluates the inference solver using the specified context.
        /// </summary>
        /// <param name="context">The inference context.</param>
        public override void Evaluate(InferenceSolverContext context)
        { 
            // check that solving inference with target and source
            if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithTargetAndSourceOperands)
            {
                // Parallels are only considered once both a target and a source operand are known.
                return;
            }

            // evaluate permission to create parallel inference now; we don't need to do anything further
            // because SolveInferencesWithoutOperands solver is already doing the job to handle parallels
            // from when they are first detected.
            if (!IsPermittedByActiveSelection(context))
            {
                return;
            }
        }

        /// <summary>
        /// Recomputes the validity of the specified context based on the inference target.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void ReEvaluate(InferenceSolverContext context)
        {
        }

        /// <summary>
        /// Compares two inferences and determines if one inference should be given a higher priority over the other.
        /// </summary>
        /// <param name="left">The inference left.</param>
        /// <param name="right">The inference right.</param>
        /// <param name="proposedResult">The proposed position.</param>
        /// <returns>Zero if they are equal, less than zero if the inferenceLeft has less priority, and greater than zero if the inferenceLeft has more priority.</returns>
        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            // All parallels rank equally.
            return 0;
        }
    }
}
