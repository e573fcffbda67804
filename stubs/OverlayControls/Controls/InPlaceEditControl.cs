// Stand-in for the framework's overlay controls: a control whose text is edited in place (the host's
// in-place edit box is shown over it).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class InPlaceEditControl : Control
    {
        public InPlaceEditControl(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
