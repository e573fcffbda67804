// Stand-in for the file server client's batch plot library: text printed across a page.
using System.Drawing;

namespace Connectivity.Common.BatchPlot
{
    public class Watermark
    {
        public enum WatermarkLocation
        {
            CENTER, BOTTOM,
            CenterOfPage = CENTER
        }

        public enum WatermarkOrientation
        {
            HORIZONTAL, DIAGONAL,
            Diagonal = DIAGONAL
        }

        // Text heights in thousandths of an inch.
        public enum WatermarkSize
        {
            SMALL = 100, MEDIUM = 200, LARGE = 300
        }

        public bool Enabled { get; set; }
        public string Text { get; set; }
        public string Font { get; set; }
        public Color Color { get; set; }
        public WatermarkSize Size { get; set; }
        public WatermarkLocation Location { get; set; }
        public WatermarkOrientation Orientation { get; set; }
    }
}
