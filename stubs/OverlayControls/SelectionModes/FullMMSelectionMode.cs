// Stand-in for the framework's overlay controls: the selection mode while a full marking menu is up
// (picks go to the menu, not to the model).
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.OverlayControls.SelectionModes
{
    public class FullMMSelectionMode : SelectionMode
    {
    }
}
