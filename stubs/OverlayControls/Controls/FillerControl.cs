// Stand-in for the framework's overlay controls: an empty control that only takes up room in a row.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class FillerControl : Control
    {
        public FillerControl(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
