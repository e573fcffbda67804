// Stand-in for the framework's overlay controls: the selection mode while an overlay control (a glyph,
// its fly-out) takes the picks, not the model.
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.OverlayControls.SelectionModes
{
    public class OverlayControlSelectionMode : SelectionMode
    {
        private static readonly OverlayControlSelectionMode sInstance = new OverlayControlSelectionMode();

        public static OverlayControlSelectionMode Instance
        {
            get { return sInstance; }
        }
    }
}
