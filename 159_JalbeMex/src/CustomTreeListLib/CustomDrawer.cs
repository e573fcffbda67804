using System;
using System.Drawing;

namespace CustomTreeListLib
{
    /// <summary>
    /// Draws the host's images (AddImage) into cells and headers. Each draw moves the left edge of
    /// the given bounds past the image, so text drawn next starts beside it.
    /// </summary>
    internal class CustomDrawer
    {
        private readonly ImageCollection m_images;

        public CustomDrawer(ImageCollection images)
        {
            m_images = images;
        }

        /// <summary>True when the style names an image, which then has to be drawn by hand.</summary>
        public bool NeedCustomDraw(CellStyle cellStyle)
        {
            return cellStyle != null && cellStyle.ID_Image != null;
        }

        /// <summary>Draws the image at the left of bounds, or centred when center is set; hot draws it lightened.</summary>
        public void DrawPicture(Graphics graphics, ref Rectangle bounds, int? ID_Image, bool hot, bool center)
        {
            ImageContainer container = ID_Image == null ? null : m_images[ID_Image.Value];
            if (container == null || container.Image == null)
                return;
            int x = center ? bounds.X + (bounds.Width - container.Width) / 2 : bounds.X;
            Rectangle target = new Rectangle(x, bounds.Y + (bounds.Height - container.Height) / 2, container.Width, container.Height);
            if (hot)
                System.Windows.Forms.ControlPaint.DrawImageDisabled(graphics, container.Image, target.X, target.Y, Color.Transparent);
            else
                graphics.DrawImage(container.Image, target);
            int right = target.Right + 2;
            bounds.Width -= right - bounds.X;
            bounds.X = right;
        }

        /// <summary>Draws a state image like DrawPicture and hands back where it went.</summary>
        public void DrawStateImage(Graphics graphics, ref Rectangle bounds, int? ID_ImageState, bool hot, ref Rect rect)
        {
            int left = bounds.X;
            DrawPicture(graphics, ref bounds, ID_ImageState, hot, false);
            ImageContainer container = ID_ImageState == null ? null : m_images[ID_ImageState.Value];
            if (container == null)
                return;
            rect.X = left;
            rect.Y = bounds.Y + (bounds.Height - container.Height) / 2;
            rect.Width = container.Width;
            rect.Height = container.Height;
        }
    }
}
