// Stand-in for the modelling framework's user interface layer: the minimize button of a document
// window's controls.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.UI.Common.HUDs
{
    public class MinimizeWindowControl : GraphicalMenuItem
    {
        public MinimizeWindowControl(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
