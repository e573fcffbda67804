using System;
using System.Windows.Automation;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Cube.Utilities
{
    /// <summary>
    /// Captures bitmaps from the screen and compares bitmaps.
    /// </summary>
    public partial class UIBitmap
    {
        /// <summary>
        /// Capture specificed bitmap on the screen.
        /// </summary>
        /// <param name="rect">the rect</param>
        /// <returns>Bitmap</returns>
        public static System.Drawing.Bitmap CaptureBitmap(Rect rect)
        {
            const UInt32 KEYEVENTF_KEYUP = 2;
            const UInt32 KEYEVENTF_EXTENDEDKEY = 1;

            // Sends a PrintScreen key press and release so the system puts a full-screen image on
            // the clipboard; the clipboard is then read back.
            Native.keybd_event(
            (byte)System.Windows.Forms.Keys.PrintScreen, // virtual-key code for key
            0x45, // hardware scan code for key
            KEYEVENTF_EXTENDEDKEY, // flags specifying various function options
            UIntPtr.Zero); // additional data associated with keystroke

            Native.keybd_event(
                (byte)System.Windows.Forms.Keys.PrintScreen, // virtual-key code for key
                0x45, // hardware scan code for key
                KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, // flags specifying various function options
                UIntPtr.Zero); // additional data associated with keystroke

            // Clipboard access needs an STA thread; when called from another apartment the read
            // can fail.
            System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
            bool CanGetBitmap = iData.GetDataPresent(System.Windows.Forms.DataFormats.Bitmap, true);

            // The screenshot can reach the clipboard late, so the key press is retried up to 5
            // times, 200 ms apart, about 1 second in all.
            for (int i = 0; i < 5 && CanGetBitmap == false; i++)
            {
                Thread.Sleep(200);
                Native.keybd_event(
                    (byte)System.Windows.Forms.Keys.PrintScreen, // virtual-key code for key
                0x45, // hardware scan code for key
                KEYEVENTF_EXTENDEDKEY, // flags specifying various function options
                UIntPtr.Zero); // additional data associated with keystroke

                Native.keybd_event(
                (byte)System.Windows.Forms.Keys.PrintScreen, // virtual-key code for key
                0x45, // hardware scan code for key
                KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, // flags specifying various function options
                UIntPtr.Zero); // additional data associated with keystroke

                iData = System.Windows.Forms.Clipboard.GetDataObject();
                CanGetBitmap = iData.GetDataPresent(System.Windows.Forms.DataFormats.Bitmap, true);
            }

            if (CanGetBitmap == true)
            {
                Bitmap fullscreen = iData.GetData(System.Windows.Forms.DataFormats.Bitmap, true) as System.Drawing.Bitmap;
                // The crop is copied into a 24-bit bitmap, so any alpha channel is dropped; Rect
                // values are truncated to whole pixels.
                Bitmap bmp = new System.Drawing.Bitmap((int)rect.Width, (int)rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                Graphics g = Graphics.FromImage(bmp);
                System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(0, 0, (int)rect.Width, (int)rect.Height);
                // The rect is in screen pixels of the full capture, e.g. X=10, Y=20, Width=100
                // copies screen pixels 10..109 across and 20..119 down.
                g.DrawImage(fullscreen, destRect, (int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height, GraphicsUnit.Pixel);
                return bmp;
            }
            else
            {
                // Thrown only when all retries end without a bitmap on the clipboard.
                throw new Exception("Can't get bitmap from clipboard");
            }
        }

        /// <summary>
        /// Capture speciefied bitmap on the screen and save it.
        /// </summary>
        /// <param name="rect">the rect</param>
        /// <param name="sPath">the full file name to save the bitmap to</param>
        public static void CaptureBitmap(Rect rect, string sPath)
        {
            const UInt32 KEYEVENTF_KEYUP = 2;
            const UInt32 KEYEVENTF_EXTENDEDKEY = 1;

            // Same capture as the overload above, but with a single attempt and no retry.
            Native.keybd_event(
            (byte)System.Windows.Forms.Keys.PrintScreen, // virtual-key code for key
            0x45, // hardware scan code for key
            KEYEVENTF_EXTENDEDKEY, // flags specifying various function options
            UIntPtr.Zero); // additional data associated with keystroke

            Native.keybd_event(
                (byte)System.Windows.Forms.Keys.PrintScreen, // virtual-key code for key
                0x45, // hardware scan code for key
                KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, // flags specifying various function options
                UIntPtr.Zero); // additional data associated with keystroke

            System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();

            // When the clipboard holds no bitmap, nothing is saved and no error is raised.
            if (iData.GetDataPresent(System.Windows.Forms.DataFormats.Bitmap, true))
            {
                Bitmap fullscreen = iData.GetData(System.Windows.Forms.DataFormats.Bitmap, true) as System.Drawing.Bitmap;
                Bitmap bmp = new System.Drawing.Bitmap((int)rect.Width, (int)rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                Graphics g = Graphics.FromImage(bmp);
                System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(0, 0, (int)rect.Width, (int)rect.Height);
                g.DrawImage(fullscreen, destRect, (int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height, GraphicsUnit.Pixel);
                // Save without a format argument writes PNG regardless of the file extension.
                bmp.Save(sPath);
            }
        }

        /// <summary>
        /// Compare two images
        /// </summary>
        /// <param name="sBaseline">Full path of the baseline image you want to compare against</param>
        /// <param name="sActual">Full path of the image you have to verify.</param>
        /// <returns>BitmapCompareResult</returns>
        public static BitmapCompareResult CompareBitmap(string sBaseline, string sActual)
        {
            // Both files are checked before either is loaded, so a missing file raises its own
            // message rather than a GDI+ error.
            if (!File.Exists(sBaseline))
            {
                throw new System.Exception("Can't find baseline file");
            }
            else if (!File.Exists(sActual))
            {
                throw new System.Exception("Can't find actual file");
            }
            using (Bitmap bmpBaseline = new Bitmap(sBaseline))
            using (Bitmap bmpActual = new Bitmap(sActual))
            {
                return CompareBitmap(bmpBaseline, bmpActual);
            }
        }

        /// <summary>
        /// Compare two images
        /// </summary>
        /// <param name="sBaseline">Full path of the baseline image you want to compare against</param>
        /// <param name="sActual">Full path of the image you have to verify.</param>
        /// <returns></returns>
        public static bool iCompareBitmap(string sBaseline, string sActual)
        {
            // The result image goes next to the actual image, e.g. C:\t\a.bmp gives
            // C:\t\a_result.png.
            string result = Path.Combine(Path.GetDirectoryName(sActual), Path.GetFileNameWithoutExtension(sActual)) + "_result.png";
            return iCompareBitmap(sBaseline, sActual, result);
        }

        /// <summary>
        /// Compare two images
        /// </summary>
        /// <param name="sBaseline">Full path of the baseline image you want to compare against</param>
        /// <param name="sActual">Full path of the image you have to verify.</param>
        /// <param name="sResult">Full path of result image</param>
        /// <returns></returns>
        public static bool iCompareBitmap(string sBaseline, string sActual, string sResult)
        {
            // Default tolerances: a colour difference of 10 and a movement of 1 pixel.
            return iCompareBitmap(sBaseline, sActual, 10, 1, sResult);
        }

        /// <summary>
        /// Compare two images
        /// </summary>
        /// <param name="sBaseline">Full path of the baseline image you want to compare against</param>
        /// <param name="sActual">Full path of the image you have to verify.</param>
        /// <param name="pixelTolerance">at least how many difference of colors can we think difference on the same position to be significant</param>
        /// <param name="pixelMovementTolerance"> how many pixel movement will we think whether it's a new and missing part.
        /// Eg: The same picture has two 8x8 part. (both have same color.) Part A set in position (10,20) and part B set at (50,60).
        /// If pixelMovementTolerance is less than 40 is either direct x or direct y, we can say part A is missing and part B is new.
        /// If pixelMovementTolerance is larger than 40, we just recong it as pixel color difference (because we find a close one to match).</param>
        /// <param name="sResult">Full path of result image</param>
        /// <returns></returns>
        public static bool iCompareBitmap(string sBaseline, string sActual, int pixelTolerance, int pixelMovementTolerance, string sResult)
        {
            if (string.IsNullOrEmpty(sBaseline) || !File.Exists(sBaseline))
            {
                throw new System.Exception("Can't find baseline file");
            }
            else if (string.IsNullOrEmpty(sActual) || !File.Exists(sActual))
            {
                throw new System.Exception("Can't find actual file");
            }

            if (string.IsNullOrEmpty(sResult))
            {
                throw new System.Exception("Bad result file path");
            }

            DiffBmps diffBmp = new DiffBmps() { PixelTolerance = pixelTolerance, PixelMovementTolerance = pixelMovementTolerance };

            // The comparison passes only when Diff returns 0; any other return value counts as a
            // mismatch.
            return diffBmp.Diff(sBaseline, sActual, sResult, null) == 0 ? true : false;
        }

        /// <summary>
        /// Compare two images
        /// </summary>
        /// <param name="bmpBaseline">Bitmap used as baseline</param>
        /// <param name="bmpActual">Bitmap used to compare to the baseline bitmap</param>
        /// <returns>BitmapCompareResult</returns>
        public static BitmapCompareResult CompareBitmap(Bitmap bmpBaseline, Bitmap bmpActual)
        {
            Bitmap bmpResult = null;
            return CompareBitmap(bmpBaseline, bmpActual, out bmpResult);
        }

        /// <summary>
        /// Output the difference of two images
        /// </summary>
        /// <param name="sBaseline">Full path of the baseline image you want to compare against</param>
        /// <param name="sActual">Full path of the image you have to verify.</param>
        /// <param name="sResult">Full result of the image you want to generate.</param>
        public static void GetResultBitmap(string sBaseline, string sActual, string sResult)
        {
            if (!File.Exists(sBaseline))
            {
                throw new System.Exception("Can't find baseline file");
            }
            else if (!File.Exists(sActual))
            {
                throw new System.Exception("Can't find actual file");
            }
            using (Bitmap bmpBaseline = new Bitmap(sBaseline))
            using (Bitmap bmpActual = new Bitmap(sActual))
            {
                Bitmap bmpResult = null;
                BitmapCompareResult comResult = CompareBitmap(bmpBaseline, bmpActual, out bmpResult);
                using (bmpResult)
                {
                    // Saved as PNG whatever extension sResult has.
                    bmpResult.Save(sResult);
                }
            }
        }

        /// <summary>
        /// Output the difference of two images
        /// </summary>
        /// <param name="bmpBaseline">Bitmap used as baseline</param>
        /// <param name="bmpActual">Bitmap used to compare to the baseline bitmap</param>
        /// <returns>Bitmap</returns>
        public static Bitmap GetResultBitmap(Bitmap bmpBaseline, Bitmap bmpActual)
        {
            Bitmap bmpResult = null;
            BitmapCompareResult comResult = CompareBitmap(bmpBaseline, bmpActual, out bmpResult);
            return bmpResult;
        }

        /// <summary>
        /// XOR
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        private static byte XOR_Operator(byte first, byte second)
        {
            // 255 - x is the bitwise NOT of a byte, so the expression below equals first ^ second.
            byte xorA = (byte)(255 - first);
            byte xorB = (byte)(255 - second);
            return (byte)((first & xorB) | (xorA & second));
        }
    }

    /// <summary>
    /// Compare bitmap result
    /// </summary>
    public class BitmapCompareResult
    {
        /// <summary>
        /// Width of bitmap
        /// </summary>
        public int BitmapWidth;
        /// <summary>
        /// Height of bitmap
        /// </summary>
        public int BitmapHeight;
        /// <summary>
        /// Pixels counting for difference
        /// </summary>
        public int DiffPixelCount;

        /// <summary>
        /// BitmapCompareResult
        /// </summary>
        public BitmapCompareResult()
        {
            this.BitmapWidth = 0;
            this.BitmapHeight = 0;
            this.DiffPixelCount = 0;
        }
    }
}
