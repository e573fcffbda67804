/*
 * Infers a point on a picked mesh surface. During the without-operands stage, Evaluate needs an
 * active selection with a pick item and a context that has neither target nor source. When the
 * picked object is a mesh whose pick point equals the current world position within tolerance, it
 * stores a low-weight surface inference. That inference targets the picked object and the context
 * is marked satisfied. ReEvaluate keeps it satisfied while the world position still matches the
 * inferred point.
 */
using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body.Objects;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    public class InferenceSurface : InferencePosition
    {
        public InferenceSurface(InferenceSolver solver, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, inferredPosition, weight)
        {
        }

        /// <summary>
        /// Used by the solver so that the inference carries the picked object as its target
        /// operand.
        /// </summary>
        public InferenceSurface(InferenceSolver solver, Operand target, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, target, inferredPosition, weight)
        {
        }
    }

    public class InferenceSurfaceSolver : InferenceSolver
    {
        public InferenceSurfaceSolver(InferenceEvaluator evaluator)
            : base(evaluator)
        {
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        public override void Evaluate(InferenceSolverContext context)
        {   
            if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithoutOperands)
                return;

            if (context.ActiveSelection == null)
                return;

            if (context.ActiveSelection.PickItem == null)
                return;

            // Runs only when no operand is attached yet; a context with either a target or a
            // source is ignored.
            if (context.Target == null && context.Source == null)
            {
                PickItem pickItem = context.ActiveSelection.PickItem;
                // A picked object that is not a Mesh gives null here and no inference is made.
                Mesh mesh = pickItem.PathedObjectFull.Object as Mesh;
                if (mesh != null)
                {
                    Point3d point = pickItem.PointWorld;
                    // The pick point must coincide with the position being solved within the
                    // default tolerance; otherwise the surface does not claim it.
                    if (point.isEqualTo(context.WorldPosition, Tol.defaultTol))
                    {
                        // Wraps the full object path of the pick so the inference's target refers
                        // to the exact picked instance.
                        Operand target = new Operand(context.InferenceEvaluator, pickItem.PathedObjectFull);
                        InferenceSurface inference = new InferenceSurface(this, target, point, InferenceWeight.Low);
                        context.Inference = inference;
                        context.Satisfied = true;
                    }
                }
            }
        }

        public override void ReEvaluate(InferenceSolverContext context)
        {
            // Requires the context's inference to be an InferenceSurface; any other type makes
            // this cast throw.
            InferenceSurface surfaceInference = (InferenceSurface)context.Inference;
            context.Satisfied = surfaceInference.InferredWorldPosition.isEqualTo(context.WorldPosition, Tol.defaultTol);
        }

        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            return 0;
        }
    }
}
