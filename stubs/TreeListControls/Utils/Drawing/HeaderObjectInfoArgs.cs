// Stand-in for the tree-list/editor control suite: a column header to paint.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public HeaderObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds)
        {
            Appearance = appearance;
            InnerElements = new DrawElementInfoCollection();
        }

        public AppearanceObject Appearance { get; private set; }
        public Point TopLeft { get { return Bounds.Location; } }
        public Rectangle CaptionRect { get { return Rectangle.Inflate(Bounds, -4, -2); } }
        /// <summary>Glyphs drawn inside the header (none in this replacement).</summary>
        public DrawElementInfoCollection InnerElements { get; private set; }
    }
}
