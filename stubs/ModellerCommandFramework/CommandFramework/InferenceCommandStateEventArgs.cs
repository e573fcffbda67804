// Stand-in for the modeller's command layer: what the inference state saw (the cursor hovering
// over or clicking in the model), with the mouse event and the entity under the cursor.
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class InferenceCommandStateEventArgs : CommandStateEventArgs
    {
        public enum InferenceStateContext
        {
            INFERENCESTATE_INITIALIZED,
            INFERENCESTATE_RESETTOINITIAL,
            INFERENCESTATE_HOVER,
            INFERENCESTATE_MOUSECLICK,
            INFERENCESTATE_UNDOPREVIOUS,
            INFERENCESTATE_UNDOINITIAL
        }

        public InferenceCommandStateEventArgs(InferenceStateContext context, MouseEventContext mouseEventContext, Selection selection)
        {
            mInferenceStateContext = context;
            mMouseEventContext = mouseEventContext;
            mSelection = selection;
        }

        public InferenceStateContext mInferenceStateContext;
        public MouseEventContext mMouseEventContext;
        public Selection mSelection;
    }
}
