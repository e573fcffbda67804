// Stand-in for the framework's overlay controls: a control of an overlay cache control.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class OverlayCacheControlItem : Control
    {
        public OverlayCacheControlItem(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
