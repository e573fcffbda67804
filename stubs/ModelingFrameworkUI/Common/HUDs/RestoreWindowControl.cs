// Stand-in for the modelling framework's user interface layer: the restore button of a document
// window's controls.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.UI.Common.HUDs
{
    public class RestoreWindowControl : GraphicalMenuItem
    {
        public RestoreWindowControl(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
