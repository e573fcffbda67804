// Stand-in for the file server client's batch plot library: the plot stamp (file name, date) of a page.
using System.Drawing;

namespace Connectivity.Common.BatchPlot
{
    public class Stamp
    {
        public enum StampLocation
        {
            TOP_LEFT, TOP_RIGHT, BOTTOM_LEFT, BOTTOM_RIGHT,
            TOPRIGHT = TOP_RIGHT, BOTTOM = BOTTOM_LEFT, BOTRIGHT = BOTTOM_RIGHT,
            HeaderLeft = TOP_LEFT, HeaderRight = TOP_RIGHT, FooterLeft = BOTTOM_LEFT, FooterRight = BOTTOM_RIGHT
        }

        public enum StampOrientation
        {
            HORIZONTAL, VERTICAL,
            HOR = HORIZONTAL, Landscape = HORIZONTAL, Portrait = VERTICAL
        }

        // Text heights in thousandths of an inch.
        public enum StampSize
        {
            SMALL = 100, MEDIUM = 200, LARGE = 300
        }

        public bool Enabled { get; set; }
        public string Text { get; set; }
        public string Font { get; set; }
        public Color Color { get; set; }
        public StampSize Size { get; set; }
        public StampLocation Location { get; set; }
        public StampOrientation Orientation { get; set; }
    }
}
