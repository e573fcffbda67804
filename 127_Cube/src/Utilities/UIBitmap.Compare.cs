using System;
using System.Drawing;

namespace Cube.Utilities
{
    public partial class UIBitmap
    {
        /// <summary>
        /// Compare two images pixel by pixel over their common area
        /// </summary>
        /// <param name="bmpBaseline">Bitmap used as baseline</param>
        /// <param name="bmpActual">Bitmap used to compare to the baseline bitmap</param>
        /// <param name="bmpResult">The XOR of the two bitmaps: black where they agree</param>
        /// <returns>BitmapCompareResult</returns>
        public static BitmapCompareResult CompareBitmap(Bitmap bmpBaseline, Bitmap bmpActual, out Bitmap bmpResult)
        {
            BitmapCompareResult result = new BitmapCompareResult();
            result.BitmapWidth = Math.Min(bmpBaseline.Width, bmpActual.Width);
            result.BitmapHeight = Math.Min(bmpBaseline.Height, bmpActual.Height);
            bmpResult = new Bitmap(result.BitmapWidth, result.BitmapHeight);
            for (int y = 0; y < result.BitmapHeight; y++)
            {
                for (int x = 0; x < result.BitmapWidth; x++)
                {
                    Color a = bmpBaseline.GetPixel(x, y);
                    Color b = bmpActual.GetPixel(x, y);
                    Color c = Color.FromArgb(XOR_Operator(a.R, b.R), XOR_Operator(a.G, b.G), XOR_Operator(a.B, b.B));
                    if (c.R != 0 || c.G != 0 || c.B != 0)
                    {
                        result.DiffPixelCount++;
                    }
                    bmpResult.SetPixel(x, y, c);
                }
            }
            return result;
        }
    }
}
