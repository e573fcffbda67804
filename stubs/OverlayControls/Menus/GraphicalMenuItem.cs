// Stand-in for the framework's overlay controls: an item of a graphical menu drawn over a window
// (a button of a heads-up display).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalMenuItem : HeadsUpDisplayItem
    {
        public GraphicalMenuItem(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        /// <summary>The colour of the item's area in the menu's regions image.</summary>
        public System.Drawing.Color RegionColor { get; set; }

        private Autodesk.Catalyst.Components.Controls.Objects.ToolTips mToolTips;

        /// <summary>The tool tips shown over the item.</summary>
        public Autodesk.Catalyst.Components.Controls.Objects.ToolTips ToolTips
        {
            get { return mToolTips ?? (mToolTips = new Autodesk.Catalyst.Components.Controls.Objects.ToolTips(UniqueIdentifier)); }
        }
    }
}
