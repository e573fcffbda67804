// Stand-in for the framework's overlay controls: the images its windows share (close buttons, the menu
// separator). The images are blank placeholders of the controls' sizes.
using System.Drawing;

namespace Autodesk.Catalyst.Components.OverlayControls.PlugIn
{
    public abstract class Statics
    {
        public static Bitmap CloseDefault = new Bitmap(16, 16);
        public static Bitmap CloseHighlighted = new Bitmap(16, 16);
        public static Bitmap ContextMenuSeparatorWithoutTitle = new Bitmap(100, 3);
        public static Bitmap IndirectSelectionFromChild = new Bitmap(16, 16);
    }
}
