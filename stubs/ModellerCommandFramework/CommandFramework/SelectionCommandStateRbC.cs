// Stand-in for the modeller's command layer: a selection state shown as a control on the command's
// ribbon context page (its caption and group come from ControlText and ControlRibbonGroupName);
// it collects picks as any selection state.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectionCommandStateRbC : SelectionCommandState
    {
        public SelectionCommandStateRbC(Application application, FreewayCmdInteractor interactor, string name, bool notify)
            : base(application, interactor, name, notify)
        {
        }
    }
}
