// Stand-in for the framework's overlay controls: a control holding other controls side by side in one row.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class RowContainer : Control
    {
        public RowContainer(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
