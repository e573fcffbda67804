// Stand-in for the modeller's command layer: a drag in the sheet's plane (a 2-D move handle); the
// distance dragged goes to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class Transformation2DCommandState : FreewayCommandState
    {
        public Transformation2DCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }
    }
}
