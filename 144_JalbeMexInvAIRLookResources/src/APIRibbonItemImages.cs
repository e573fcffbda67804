using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Images of the items the API created, kept by item id, so they can be put back when the
    /// ribbon reloads its images.
    /// </summary>
    public static class APIRibbonItemImages
    {
        private static Dictionary<string, BitmapSource> mSmallImages = new Dictionary<string, BitmapSource>();
        private static Dictionary<string, BitmapSource> mLargeImages = new Dictionary<string, BitmapSource>();

        public static void CacheRibbonImages(string itemId, BitmapSource image, BitmapSource largeImage)
        {
            mSmallImages[itemId] = image;
            mLargeImages[itemId] = largeImage;
        }

        /// <summary>
        /// Null when nothing was cached for the id.
        /// </summary>
        public static BitmapSource GetCachedRibbonImages(string itemId, bool bLarge)
        {
            BitmapSource image = null;
            if (itemId != null)
                (bLarge ? mLargeImages : mSmallImages).TryGetValue(itemId, out image);
            return image;
        }
    }
}
