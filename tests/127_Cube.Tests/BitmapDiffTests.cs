using System.Drawing;
using System.IO;
using Cube.Utilities;
using Xunit;

namespace Cube.Tests
{
    public class BitmapDiffTests
    {
        private static Bitmap Make(int dotX)
        {
            Bitmap bmp = new Bitmap(20, 10);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, dotX, 4, 2, 2);
            }
            return bmp;
        }

        [Fact]
        public void CompareCountsXorPixels()
        {
            BitmapCompareResult same = UIBitmap.CompareBitmap(Make(3), Make(3));
            Assert.Equal(0, same.DiffPixelCount);
            Bitmap result;
            BitmapCompareResult moved = UIBitmap.CompareBitmap(Make(3), Make(10), out result);
            Assert.Equal(8, moved.DiffPixelCount);
            Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), result.GetPixel(3, 4).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), result.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void DiffWritesMarkedPicture()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string a = Path.Combine(dir, "a.png"), b = Path.Combine(dir, "b.png"), c = Path.Combine(dir, "c.png");
                Make(3).Save(a);
                Make(3).Save(b);
                Assert.True(UIBitmap.iCompareBitmap(a, b));
                Make(10).Save(b);
                Assert.Equal(8, new DiffBmps().Diff(a, b, c, null));
                using (Bitmap marked = new Bitmap(c))
                {
                    Assert.Equal(Color.FromArgb(0, 100, 255).ToArgb(), marked.GetPixel(3, 4).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), marked.GetPixel(19, 0).ToArgb());
                }
                Assert.False(UIBitmap.iCompareBitmap(a, b, c));
                new Bitmap(5, 5).Save(b);
                Assert.Equal(-3, new DiffBmps().Diff(a, b, c, null));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
