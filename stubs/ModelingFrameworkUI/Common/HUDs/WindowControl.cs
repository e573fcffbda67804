// Stand-in for the modelling framework's user interface layer: a button drawn in a document window's
// corner (one of the window's controls).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.UI.Common.HUDs
{
    public class WindowControl : GraphicalMenuItem
    {
        public WindowControl(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
