/*
 * Sets the UI language of the calling thread and fills in ribbon items for new-file types. An
 * item's images come first from an image id, which is looked up in the resource table under a key
 * built from the type key. Any image still null after that is made from the matching icon handle.
 */
using System;

using Autodesk.Windows;
using JalbeMex.InvAIRLookResources;
using System.Windows.Interop;
using System.Windows;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace JalbeMex.InvAIRLookContent
{
    public class ContentUtil
    {
        /// <summary>
        /// The int is a culture identifier. If CultureInfo rejects it, the error is traced and the
        /// thread keeps its previous UI culture.
        /// </summary>
        public static void SetCurrentLanguage(int culture)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            }
            catch (Exception e)
            {
                Trace.WriteLine(">> Failed to create culture: " + e.Message);
            }
        }

        public static IRibbonMessages RibbonMessageHandler { get { return CommonPage.RibbonMessageHandler; } }

        public static void InitializeFileNewItem(RibbonItem item, string typeKey, string text, string uid, IntPtr hIcon, IntPtr hLargeIcon)
        {
            item.Text = text;
            item.Id = uid;

            string id = BuildFileNewIconId(typeKey);

            // The "as" cast gives null when the stored value is not a string, and then the
            // image-id step is skipped.
            string svgname = InvAIRLookResources.Module.Resources[id] as string;

            if (svgname != null)
            {
                InvControls.SetImageId(item, svgname);

                // at this point the right sizes, strings and images have been setup.  Call the Get methods to create
                // the right images
                item.Image = InvFlowRibbonUtil.Image(item, false);
                item.LargeImage = InvFlowRibbonUtil.Image(item, true);
            }

            if (item.Image == null)
            {
                System.Windows.Media.Imaging.BitmapSource b = null;
                if (hIcon != IntPtr.Zero)
                {
                    b = Imaging.CreateBitmapSourceFromHIcon(hIcon, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                item.Image = b;
            }

            // Each size falls back on its own, so a zero handle leaves that image null.
            if (item.LargeImage == null)
            {
                System.Windows.Media.Imaging.BitmapSource b = null;
                if (hLargeIcon != IntPtr.Zero)
                {
                    b = Imaging.CreateBitmapSourceFromHIcon(hLargeIcon, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }

                item.LargeImage = b;
            }


        }

        private static string BuildFileNewIconId(string typeKey)
        {
            // For the type key "Part", the resource key is "FileNew_Part".
            return "FileNew_" + typeKey;
        }
    }
}
