// Stand-in for the modelling framework: images made from icons and bitmaps for the ribbon
// (an icon at a size, an outlined copy that shows on dark backgrounds, a contour-only copy).
using System.Drawing;

namespace Autodesk.Catalyst.Components.Core.Draw
{
    public class ImageCacheManager
    {
        public Bitmap GetImageFromIcon(Icon icon, Size size)
        {
            return icon == null ? null : new Icon(icon, size).ToBitmap();
        }

        /// <summary>A copy where each transparent pixel touching an opaque one is painted white.</summary>
        public Bitmap GetOutlinedImageFromImage(Image image)
        {
            Bitmap source = new Bitmap(image);
            Bitmap result = new Bitmap(source);
            for (int y = 0; y < source.Height; y++)
                for (int x = 0; x < source.Width; x++)
                    if (!IsOpaque(source, x, y) && TouchesOpaque(source, x, y, true))
                        result.SetPixel(x, y, Color.White);
            return result;
        }

        public Bitmap GetOutlinedImageFromIcon(Icon icon, Size size)
        {
            return GetOutlinedImageFromImage(GetImageFromIcon(icon, size));
        }

        /// <summary>Only the opaque pixels on the edge of the shape are kept.</summary>
        public Bitmap GetContourFromImage(Image image)
        {
            Bitmap source = new Bitmap(image);
            Bitmap result = new Bitmap(source.Width, source.Height);
            for (int y = 0; y < source.Height; y++)
                for (int x = 0; x < source.Width; x++)
                    if (IsOpaque(source, x, y) && TouchesOpaque(source, x, y, false))
                        result.SetPixel(x, y, source.GetPixel(x, y));
            return result;
        }

        public Bitmap GetContourFromIcon(Icon icon, Size size)
        {
            return GetContourFromImage(GetImageFromIcon(icon, size));
        }

        private static bool IsOpaque(Bitmap bitmap, int x, int y)
        {
            return x >= 0 && y >= 0 && x < bitmap.Width && y < bitmap.Height && bitmap.GetPixel(x, y).A > 127;
        }

        // Whether a 4-neighbour is opaque (opaque = true) or not opaque (opaque = false).
        private static bool TouchesOpaque(Bitmap bitmap, int x, int y, bool opaque)
        {
            return IsOpaque(bitmap, x - 1, y) == opaque || IsOpaque(bitmap, x + 1, y) == opaque ||
                IsOpaque(bitmap, x, y - 1) == opaque || IsOpaque(bitmap, x, y + 1) == opaque;
        }
        /// <summary>The image stretched to the size; the margins' rows and columns at the edges are kept unstretched.</summary>
        public Bitmap GetBitmap(Image image, Size size, Autodesk.Catalyst.Components.Framework.Objects.Margins margins)
        {
            Bitmap result = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(result))
            {
                int l = margins.Left, r = margins.Right, t = margins.Top, b = margins.Bottom;
                int sw = image.Width, sh = image.Height, dw = result.Width, dh = result.Height;
                int[] sx = { 0, l, sw - r, sw }, sy = { 0, t, sh - b, sh };
                int[] dx = { 0, l, dw - r, dw }, dy = { 0, t, dh - b, dh };
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                        if (sx[i + 1] > sx[i] && sy[j + 1] > sy[j] && dx[i + 1] > dx[i] && dy[j + 1] > dy[j])
                            g.DrawImage(image, Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]),
                                Rectangle.FromLTRB(sx[i], sy[j], sx[i + 1], sy[j + 1]), GraphicsUnit.Pixel);
            }
            return result;
        }

        /// <summary>The image repeated side by side (and row by row) to fill the size.</summary>
        public Bitmap GetPatternedBitmap(Image image, Size size)
        {
            Bitmap result = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(result))
            using (TextureBrush brush = new TextureBrush(image))
            {
                g.FillRectangle(brush, 0, 0, result.Width, result.Height);
            }
            return result;
        }
    }
}
