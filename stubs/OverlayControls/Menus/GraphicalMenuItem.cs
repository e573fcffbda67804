// Stand-in for the framework's overlay controls: an item of a graphical menu drawn over a window
// (a button of a heads-up display).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalMenuItem : HeadsUpDisplayItem
    {
        public GraphicalMenuItem(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
