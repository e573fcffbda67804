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
    }
}
