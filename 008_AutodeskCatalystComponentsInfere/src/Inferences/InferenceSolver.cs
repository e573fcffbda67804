/*
 * Defines the base class for the evaluator's solvers. Each solver keeps the evaluator it works for
 * and must implement Evaluate, ReEvaluate, Compare and IsEnabled. In the solvers shown, Evaluate
 * sets the context's Inference, Satisfied and sometimes WorldPosition, and ReEvaluate only updates
 * Satisfied for an existing inference. Two shared helpers let subclasses gate themselves. One gate
 * depends on the active selection and target, the other on the Ctrl key combined with the
 * evaluator's selection.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    public abstract class InferenceSolver
    {
        private InferenceEvaluator mEvaluator;

        public InferenceSolver(InferenceEvaluator evaluator)
        {
            mEvaluator = evaluator;
        }

        public InferenceEvaluator Evaluator
        {
            get { return mEvaluator; }
        }

        public abstract void Evaluate(InferenceSolverContext context);
        public abstract void ReEvaluate(InferenceSolverContext context);
        public abstract int Compare(Inference left, Inference right, InferenceSolverContext proposedResult);

        /// <summary>
        /// Returns true when there is no selection, when the selection is empty, when the context
        /// has no target, when the target has no source object, or when the document has no active
        /// body. In every other case the result is false.
        /// </summary>
        public bool IsPermittedByActiveSelection(InferenceSolverContext context)
        {
            ModelSelection modelSelection = context.ActiveSelection;

            if (modelSelection == null || modelSelection.Empty)
            {
                return true;
            }

            if (context.Target == null || null == context.Target.Source)
            {
                return true;
            }

            Body.Objects.Body body = this.Evaluator.Document.ActiveBody;
            if (body == null)
            {
                return true;
            }

            if (modelSelection.PathedObject.Object is Face)
            {
                Face selectedFace = (Face)modelSelection.PathedObject.Object;
            }
            else if (modelSelection.PathedObject.Object is Edge)
            {
                Edge selectedEdge = (Edge)modelSelection.PathedObject.Object;
            }
            else if (modelSelection.PathedObject.Object is Vertex)
            {
                Vertex selectedVertex = (Vertex)modelSelection.PathedObject.Object;
            }

            if (context.Target.Source.Object is Face)
            {
                Face face = (Face)context.Target.Source.Object;
            }
            else if (context.Target.Source.Object is Edge)
            {
                Edge edge = (Edge)context.Target.Source.Object;
            }
            else if (context.Target.Source.Object is Vertex)
            {
                Vertex vertex = (Vertex)context.Target.Source.Object;
            }
            return false;
        }

        /// <summary>
        /// Reads the live keyboard state each time it is queried. With no active selection the
        /// solver is enabled only while Ctrl is up; with a selection it is enabled only while Ctrl
        /// is held.
        /// </summary>
        public bool IsEnabledUsingKeyState
        {
            get
            {
                if (Evaluator.ActiveSelection == null)
                {
                    return (Control.ModifierKeys & Keys.Control) == 0;
                }
                else
                {
                    return (Control.ModifierKeys & Keys.Control) > 0;
                }
            }
        }

        public abstract bool IsEnabled { get; }
    }
}
