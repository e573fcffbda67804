/*
 * Holds the settings for one image export; ImagePublisher reads every one of them, taking the file
 * extension to pick the format and the rest to draw the bitmap.
 */
namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    public class ImagePublishOptions : PublishOptions
    {
        #region Data Members
        /// <summary>
        /// An empty name makes ImagePublisher return without writing anything, and the extension
        /// must match a key in its format map.
        /// </summary>
        public string FileName
        {
            get { return mFileName; }
            set { mFileName = value; }
        }

        public int ImageWidth
        {
            get { return mImageWidth; }
            set { mImageWidth = value; }
        }

        public int ImageHeight
        {
            get { return mImageHeight; }
            set { mImageHeight = value; }
        }

        /// <summary>
        /// Passed to DrawImage as its third argument, next to the width and height.
        /// </summary>
        public int ImagePPI
        {
            get { return mImagePPI; }
            set { mImagePPI = value; }
        }

        /// <summary>
        /// When true, ImagePublisher starts its draw flags at Transparent rather than None.
        /// </summary>
        public bool TransparentBackgroud
        {
            get { return mTransparentBackgroud; }
            set { mTransparentBackgroud = value; }
        }

        public bool AntiAliasing
        {
            get { return mAntiAliasing; }
            set { mAntiAliasing = value; }
        }
        #endregion

        #region Private Members
        private string  mFileName;
        private int     mImageWidth;
        private int     mImageHeight;
        private bool    mTransparentBackgroud;
        private bool    mAntiAliasing;
        private int     mImagePPI;
        #endregion
    }
}
