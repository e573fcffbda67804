// Stand-in for the tree-list/editor control suite: extra glyphs of a header, each with its painter.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class DrawElementInfoCollection : List<KeyValuePair<ObjectPainter, ObjectInfoArgs>>
    {
        public void DrawObjects(ObjectInfoArgs parent, GraphicsCache cache, Point offset)
        {
            foreach (KeyValuePair<ObjectPainter, ObjectInfoArgs> element in this)
            {
                cache.Graphics.TranslateTransform(offset.X, offset.Y);
                element.Key.DrawObject(element.Value);
                cache.Graphics.TranslateTransform(-offset.X, -offset.Y);
            }
        }
    }
}
