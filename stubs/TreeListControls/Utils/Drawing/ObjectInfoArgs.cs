// Stand-in for the tree-list/editor control suite: what an ObjectPainter paints, and where.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds)
        {
            Cache = cache;
            Bounds = bounds;
        }

        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}
