// Stand-in for the modeller's command layer: a command state with a modifier (drag handle) that
// the user drags or types a value into; the value goes to the interactor as the state's event.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public abstract class ModifierCommandState : FreewayCommandState, IInvokesModifier
    {
        private DataForModifier mData;

        protected ModifierCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        public string ControlText { get; set; }
        public string ControlRibbonGroupName { get; set; }

        public void SetDataForModifier(DataForModifier data)
        {
            mData = data;
        }

        public DataForModifier GetDataForModifier()
        {
            return mData;
        }
    }
}
