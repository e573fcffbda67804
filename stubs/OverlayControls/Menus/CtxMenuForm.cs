// Stand-in for the framework's overlay controls: the host of the application's context menus,
// made once for the running application when the context-menu service starts.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class CtxMenuForm
    {
        public CtxMenuForm(Application application)
        {
            Application = application;
        }

        public Application Application { get; private set; }
    }
}
