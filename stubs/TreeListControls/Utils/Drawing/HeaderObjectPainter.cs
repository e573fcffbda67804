// Stand-in for the tree-list/editor control suite: paints column headers.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class HeaderObjectPainter : ObjectPainter
    {
        public HeaderObjectPainter() { ButtonPainter = new ObjectPainter(); }

        /// <summary>Paints the header's button face.</summary>
        public ObjectPainter ButtonPainter { get; private set; }

        /// <summary>The header less its border.</summary>
        public Rectangle GetObjectClientRectangle(ObjectInfoArgs e) { return Rectangle.Inflate(e.Bounds, -2, -2); }
    }
}
