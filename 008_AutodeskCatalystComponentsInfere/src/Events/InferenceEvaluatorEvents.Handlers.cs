/*
 * Declares three delegate types for inference evaluator handlers. Each takes a single context
 * object of its own context type and returns nothing.
 */
using Autodesk.Catalyst.Components.Inferencing.Inferences;

namespace Autodesk.Catalyst.Components.Inferencing.Events
{
   public delegate void InferenceEvaluatorOperandQueryEventContextHandler(
      InferenceEvaluatorOperandQueryEventContext context);


   public delegate void InferenceEvaluatorQueryOperandsEventContextHandler(
      InferenceEvaluatorQueryOperandsEventContext context);


   public delegate void InferenceEvaluatorSolverEventContextHandler(
      InferenceEvaluatorSolverEventContext context);
}
