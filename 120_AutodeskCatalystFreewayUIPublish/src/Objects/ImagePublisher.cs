/*
 * Renders the active document's default window to a bitmap and saves it in the image format chosen
 * by the file extension. Publisher.Publish suspends drawing and calls OnPublish, which checks the
 * options, extension, document and window in turn and returns quietly if any check fails. The
 * extension-to-format map is static, so every ImagePublisher shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using System.Drawing;
using System.Drawing.Imaging;
using Autodesk.Catalyst.Freeway.UI.PublishCommands.PlugIn;
using System.IO;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    public class ImagePublisher : Publisher
    {
        #region Constructor
        public ImagePublisher(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
            // The map is filled only on the first construction; later instances find it set and
            // reuse it.
            if (mImageFormats == null)
            {
                mImageFormats = new Dictionary<string, ImageFormat>();
                mImageFormats.Add(Statics.BMP, ImageFormat.Bmp);
                mImageFormats.Add(Statics.GIF, ImageFormat.Gif);
                mImageFormats.Add(Statics.JPG, ImageFormat.Jpeg);
                // Both ".jpg" and ".jpeg" map to Jpeg, and ".tif" and ".tiff" both map to Tiff, so
                // the same format is reached from either spelling.
                mImageFormats.Add(Statics.JPEG, ImageFormat.Jpeg);
                mImageFormats.Add(Statics.PNG, ImageFormat.Png);
                mImageFormats.Add(Statics.EMF, ImageFormat.Emf);
                mImageFormats.Add(Statics.EXIF, ImageFormat.Exif);
                mImageFormats.Add(Statics.TIF, ImageFormat.Tiff); 
                mImageFormats.Add(Statics.TIFF, ImageFormat.Tiff);
                mImageFormats.Add(Statics.WMF, ImageFormat.Wmf);
            }
        }
        #endregion

        #region Data Members


        public override string UniqueIdentifier
        {
            get { return Globals.ImagePublisher; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every failed check simply returns, so the caller gets no image and no error.
        /// </summary>
        protected override void OnPublish(PublishOptions options)
        {
            ImagePublishOptions imageOptions = options as ImagePublishOptions;
            if ( (imageOptions == null) || (imageOptions.FileName == string.Empty) )
            {
                return;
            }

            //Determine image formata from file extension
            string extension = Path.GetExtension(imageOptions.FileName);

            ImageFormat format;
            // Keys are lowercase and include the dot, so "Plan.PNG" gives ".PNG", which is lowered
            // to ".png" and finds Png; a name with no extension gives an empty string, finds
            // nothing and ends the publish.
            if (mImageFormats.TryGetValue(extension.ToLower(), out format) == false)
            {
                return;
            }

            if (ActiveDocument == null)
            {
                return;
            }

            Window window = ActiveDocument.DefaultWindow;
            if (window == null)
            {
                return;
            }

            //Get options and draw the image
            Bitmap image = null;
            DrawImageFlags creationFlag = DrawImageFlags.None;
            if(imageOptions.TransparentBackgroud)
            {
                creationFlag = DrawImageFlags.Transparent;
            }

            if(imageOptions.AntiAliasing)
            {
                // Flags are combined, so with both options set the draw gets Transparent |
                // AntiAliasing.
                creationFlag = creationFlag | DrawImageFlags.AntiAliasing;
            }

            image = window.DrawImage(imageOptions.ImageWidth, imageOptions.ImageHeight, imageOptions.ImagePPI, creationFlag); 

            // While the last render reports a device-lost outcome the render is retried once a
            // second, with no upper limit on attempts.
            while (OutcomeManager.Instance.GetOutcomes().Contains(DeviceLostOutcome.Instance))
            {
                System.Threading.Thread.Sleep(1000);
                // The report is taken back, so only the retry's own report repeats the loop.
                OutcomeManager.Instance.GetOutcomes().Remove(DeviceLostOutcome.Instance);
                // The retry reads the default window again from the active document instead of
                // reusing the window found above.
                image = ActiveDocument.DefaultWindow.DrawImage(imageOptions.ImageWidth, imageOptions.ImageHeight, imageOptions.ImagePPI, creationFlag);
            }

            //Save the file
            image.Save(imageOptions.FileName, format);
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Keyed by the lowercase extension constants from Statics.
        /// </summary>
        private static Dictionary<string, System.Drawing.Imaging.ImageFormat> mImageFormats;

        #endregion
    }
}
