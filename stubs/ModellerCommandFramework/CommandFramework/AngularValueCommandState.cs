// Stand-in for the modeller's command layer: an angle input (a rotational drag handle and its
// edit box).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class AngularValueCommandState : ModifierCommandState
    {
        public AngularValueCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }
    }
}
