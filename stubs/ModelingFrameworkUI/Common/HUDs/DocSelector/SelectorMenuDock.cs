// Stand-in for the modelling framework's user interface layer: a strip docked at the bottom of its
// window; it is placed again when shown.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.HUDs.DocSelector
{
    public class SelectorMenuDock : HeadsUpDisplayBehavior
    {
        public SelectorMenuDock(StripControl strip)
            : base(strip)
        {
        }

        public override void Begin()
        {
            ((StripControl)HeadsUpDisplay).Resize();
        }

        public override void End()
        {
        }
    }
}
