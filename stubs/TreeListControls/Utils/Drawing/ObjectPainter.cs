// Stand-in for the tree-list/editor control suite: paints one kind of screen element.
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    public class ObjectPainter
    {
        /// <summary>Paints a raised button face, in the element's back colour when it has one.</summary>
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            HeaderObjectInfoArgs header = e as HeaderObjectInfoArgs;
            if (header != null && !header.Appearance.BackColor.IsEmpty)
                e.Cache.Graphics.FillRectangle(e.Cache.GetSolidBrush(header.Appearance.BackColor), e.Bounds);
            ControlPaint.DrawBorder3D(e.Cache.Graphics, e.Bounds, Border3DStyle.Raised);
        }
    }
}
