// Stand-in for the modeller's command layer: follows the cursor over the model for a command and
// tells the interactor where it hovers and where it clicks, with the entity under the cursor.
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class InferenceCommandState : FreewayCommandState
    {
        public InferenceCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>The cursor moved over the model (selection: the entity under it, or null).</summary>
        public void Hover(MouseEventContext context, Selection selection)
        {
            Fire(new InferenceCommandStateEventArgs(InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_HOVER, context, selection));
        }

        /// <summary>The user clicked in the model.</summary>
        public void Click(MouseEventContext context, Selection selection)
        {
            Fire(new InferenceCommandStateEventArgs(InferenceCommandStateEventArgs.InferenceStateContext.INFERENCESTATE_MOUSECLICK, context, selection));
        }
    }
}
