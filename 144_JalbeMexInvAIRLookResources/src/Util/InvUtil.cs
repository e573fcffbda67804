/*
 * Helpers for file icons, file names and Win32 image handles used by the document items.
 * GetFileIcon asks the shell for an icon, turns it into a WPF image and keeps it in a static cache
 * keyed by extension and size, which ClearBufferedFileIcons empties. The name helpers fall back to
 * manual parsing when the Path methods throw. The bitmap and icon converters wrap native handles
 * as BitmapSource objects, and two methods are extension methods on IntPtr.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Markup;

using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.IO;
using JalbeMex.InvAIRLookResources.Util;

namespace JalbeMex.InvAIRLookResources.Util
{
    public static class InvUtil
    {
        /// <summary>
        /// Shared by all callers until ClearBufferedFileIcons is called; keys look like
        /// '.ipt_True'.
        /// </summary>
        private static Dictionary<string, ImageSource> mFileImages = new Dictionary<string, ImageSource>();

        public static void ClearBufferedFileIcons()
        {
            mFileImages.Clear();
        }

        #region Icon Related
        /// <summary>
        /// Get a file icon
        /// </summary>
        /// <param name="file">Path to a file</param>
        /// <param name="bLarge">Return an icon with a large size</param>
        /// <returns>ImageSource</returns>
        public static ImageSource GetFileIcon(string file, bool bLarge)
        {
            // Check buffered cache.
            ImageSource imgSource = null;
            // Icons are cached by extension and size, not by full path, so 'a.ipt' and 'b.ipt' get
            // the same small icon; bool.ToString supplies 'True' or 'False'.
            string cacheKey = GetFileExtension(file) + "_" + bLarge.ToString();

            if (mFileImages.TryGetValue(cacheKey, out imgSource))
            {
                return imgSource;
            }

            const uint shgfiFlags = (uint)(SHGFI.SHGFI_ICON | SHGFI.SHGFI_USEFILEATTRIBUTES);
            SHFILEINFO fileInfo = new SHFILEINFO();

            // With SHGFI_USEFILEATTRIBUTES the shell picks the icon from the name and the zero
            // attributes, so the file need not exist; the small-icon flag is added only when
            // bLarge is false.
            NativeMethods.SHGetFileInfo(
               (string)file,
               (uint)0,
               ref fileInfo,
               (uint)Marshal.SizeOf(fileInfo),
               (uint)(bLarge ? shgfiFlags : shgfiFlags | (uint)SHGFI.SHGFI_SMALLICON));

            // A failed lookup leaves hIcon zero, so null is returned and nothing is cached, and
            // the next call asks the shell again.
            if (fileInfo.hIcon != IntPtr.Zero)
            {
                imgSource = Imaging.CreateBitmapSourceFromHIcon(
                   fileInfo.hIcon,
                   System.Windows.Int32Rect.Empty,
                   BitmapSizeOptions.FromEmptyOptions());

                // Destroy the icon to prevent leak.
                NativeMethods.DestroyIcon(fileInfo.hIcon);

                if (imgSource != null)
                {
                    mFileImages[cacheKey] = imgSource;
                }
            }
            return imgSource;
        }

        public static string GetFileExtension(string fileName)
        {
            string ext = "";

            try
            {
                // Path.GetExtension can throw for names containing characters it rejects; the
                // fallback then takes the text from the last dot, unless that dot sits before the
                // last separator.
                ext = Path.GetExtension(fileName);
            }
            catch
            {
                int dotIndex = fileName.LastIndexOf('.');
                if (dotIndex != -1)
                {
                    // Find last folder delimiter.
                    int lastIndex = fileName.LastIndexOf('/');
                    // The '\\' separator is used only when there is no '/' at all; 'dir/x.ipt'
                    // gives '.ipt', while for 'x.y\a/b' the dot comes before the slash and the
                    // extension is empty.
                    if (lastIndex == -1)
                    {
                        lastIndex = fileName.LastIndexOf('\\');
                    }

                    if ((lastIndex == -1) ||
                        (dotIndex > lastIndex))
                    {
                        ext = fileName.Substring(dotIndex);
                    }
                }
            }
            return ext;
        }

        public static string GetFileName(string filePath)
        {
            string fileName = "";

            try
            {
                fileName = Path.GetFileName(filePath);
            }
            catch
            {
                // Same separator rule as GetFileExtension: the text after the last '/' or, if
                // there is none, after the last '\\'; a string with neither is returned whole.
                int lastIndex = filePath.LastIndexOf('/');
                if (lastIndex == -1)
                {
                    // Not support / as folder delimiter, try \.
                    lastIndex = filePath.LastIndexOf('\\');
                }

                if (lastIndex != -1)
                {
                    // Advance one character after the \\.
                    fileName = filePath.Substring(lastIndex + 1);
                }
                else
                {
                    // Root folder or invalid file
                    fileName = filePath;
                }
            }
            return fileName;
        }

        public static string GetFileNameWithoutExtension(string filePath)
        {
            string fileName = GetFileName(filePath);
            if (fileName.Length == 0)
            {
                return fileName;
            }

            // Only the last dot is cut, so 'part.v2.ipt' gives 'part.v2' and '.ipt' gives an empty
            // name.
            int dotIndex = fileName.LastIndexOf('.');
            if (dotIndex != -1)
            {
                fileName = fileName.Substring(0, dotIndex);
            }
            return fileName;
        }

        public static bool DestroyIcon(IntPtr hIcon)
        {
            return NativeMethods.DestroyIcon(hIcon);
        }

        /// <summary>
        /// As an extension method this can be called on the handle itself, as
        /// hBitmap.DeleteGdiObject().
        /// </summary>
        public static bool DeleteGdiObject(this IntPtr hObject)
        {
            return NativeMethods.DeleteObject(hObject);
        }

        /// <summary>
        /// Returns a WPF BitmapSource for an HBITMAP. The bitmap will be converted
        /// to the Bgr32 pixle format.
        /// </summary>
        /// <param name="hBitmap">HBITMAP</param>
        /// <returns>The converted BitmapSource</returns>
        public static BitmapSource GetBitmapSourceFromHBitmap(this IntPtr hBitmap)
        {
            // A zero handle gives null rather than an exception; the preview callers release the
            // handle right after this returns.
            if (hBitmap == IntPtr.Zero)
            {
                return null;
            }

            // Create a dummy source
            BitmapSource source = Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap,
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

            // Convert alpha channel. This is to fix the issue when the
            // rendered preview shows a black alpha channel.
            FormatConvertedBitmap alphaBitmap = new FormatConvertedBitmap();
            alphaBitmap.BeginInit();
            alphaBitmap.Source = source;
            // Bgr32 has no alpha channel, so transparency in the source is dropped and the image
            // is drawn opaque.
            alphaBitmap.DestinationFormat = PixelFormats.Bgr32;
            alphaBitmap.EndInit();

            return alphaBitmap; 
        }

        /// <summary>
        /// Returns a WPF BitmapSource for an HICON.
        /// </summary>
        /// <param name="hIcon">HICON</param>
        /// <returns>The converted BitmapSource</returns>
        public static BitmapSource GetBitmapSourceFromHIcon(IntPtr hIcon)
        {
            if (hIcon == IntPtr.Zero)
            {
                return null;
            }

            // Create a dummy source
            BitmapSource source = Imaging.CreateBitmapSourceFromHIcon(
                hIcon,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

            return source;
        }


        public static IntPtr ImageList_GetIcon(IntPtr himl, int i)
        {
            // Passes zero as the flags argument; i is the index of the image in the list.
            return NativeMethods.ImageList_GetIcon(himl, i, 0);
        }
        #endregion
    }
}
