// Stand-in for the modeller's command layer: a text input (an edit box on the command's context page);
// a text entered goes to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class StringValueCommandState : FreewayCommandState
    {
        public StringValueCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }
    }
}
