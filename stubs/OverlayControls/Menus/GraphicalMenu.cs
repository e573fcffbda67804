// Stand-in for the framework's overlay controls: a menu of graphical items (buttons) drawn over a
// document's window.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalMenu : Windows.Window
    {
        public GraphicalMenu(Application application)
            : base(application)
        {
        }
    }
}
