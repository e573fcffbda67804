// Stand-in for the ribbon library: a panel laid out by the flow ribbon.
using System.Windows;
using System.Windows.Media;
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonPanel : RibbonPanel
    {
        public new FlowRibbonPanelSource Source { get { return base.Source as FlowRibbonPanelSource; } set { base.Source = value; } }
        public string CollapseImageFileName { get; set; }
        public ImageSource CollapsedPanelImage { get { return Get<ImageSource>("CollapsedPanelImage"); } set { Set("CollapsedPanelImage", value); } }

        /// <summary>
        /// Hidden when it is the last panel of its tab left with nothing to show.
        /// </summary>
        public bool HideIfLastVisible { get { return Get<bool>("HideIfLastVisible"); } set { Set("HideIfLastVisible", value); } }

        /// <summary>
        /// Where the panel goes the first time it floats.
        /// </summary>
        public Point InitialFloatingLocation { get { return Get<Point>("InitialFloatingLocation"); } set { Set("InitialFloatingLocation", value); } }

        /// <summary>
        /// The items the panel lays out: a flow source's original items, else the source's items.
        /// </summary>
        public static RibbonItemCollection PanelItems(RibbonPanel panel)
        {
            FlowRibbonPanelSource flowSource = panel.Source as FlowRibbonPanelSource;
            return flowSource != null ? flowSource.OriginalItems : panel.Source.Items;
        }

        public static RibbonItemEnumerator GetFlowItemEnumerator(RibbonPanel panel)
        {
            return new RibbonItemEnumerator(PanelItems(panel));
        }
    }
}
