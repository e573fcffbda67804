// Stand-in for the modeller's command layer: a drawing view's scale input (a scale box on the
// command's context page); a scale entered goes to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ViewScaleValueState : FreewayCommandState
    {
        public ViewScaleValueState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }
    }
}
