/*
 * Defines, for each supported image format, the extension with its dot, a file-dialog pattern and
 * a description. The extension strings are the keys ImagePublisher uses to choose an ImageFormat,
 * so they must stay lowercase and keep the leading dot. The fields are static readonly rather than
 * const because each description adds text from Resources, which is only read when the class
 * initializes.
 */
using Autodesk.Catalyst.Freeway.UI.PublishCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.PlugIn
{
    public class Statics
    {
        #region File Filters

        static internal readonly string BMP                    = ".bmp";
        static internal readonly string BMPFileFilterExtension = "*.bmp";
        /// <summary>
        /// The localized text is followed by the pattern in brackets, for example the BMP resource
        /// text followed by " (*.bmp)".
        /// </summary>
        static internal readonly string BMPFileFilterDescription = Resources.BMPFileFilterDescription + " (*.bmp)";

        static internal readonly string EMF                     = ".emf";
        static internal readonly string EMFFileFilterExtension  = "*.emf";
        static internal readonly string EMFFileFilterDescription = Resources.EMFFileFilterDescription + " (*.emf)";

        static internal readonly string EXIF                     = ".exif";
        static internal readonly string EXIFFileFilterExtension  = "*.exif";
        static internal readonly string EXIFFileFilterDescription = Resources.EXIFFileFilterDescription + " (*.exif)";

        static internal readonly string GIF                     = ".gif";
        static internal readonly string GIFFileFilterExtension  = "*.gif";
        static internal readonly string GIFFileFilterDescription = Resources.GIFFileFilterDescription + " (*.gif)";

        /// <summary>
        /// JPEG and JPG are two separate extensions that share a single pattern string, with the
        /// patterns joined by a semicolon.
        /// </summary>
        static internal readonly string JPEG                    = ".jpeg";
        static internal readonly string JPG                     = ".jpg";
        static internal readonly string JPGFileFilterExtension  = "*.jpg;*.jpeg";
        static internal readonly string JPGFileFilterDescription = Resources.JPGFileFilterDescription + " (*.jpg;*.jpeg)";

        static internal readonly string PNG                     = ".png";
        static internal readonly string PNGFileFilterExtension  = "*.png";
        static internal readonly string PNGFileFilterDescription = Resources.PNGFileFilterDescription + " (*.png)";

        /// <summary>
        /// TIF and TIFF are paired the same way and share the "*.tif;*.tiff" pattern.
        /// </summary>
        static internal readonly string TIF                     = ".tif";
        static internal readonly string TIFF                    = ".tiff";
        static internal readonly string TIFFFileFilterExtension = "*.tif;*.tiff";
        static internal readonly string TIFFFileFilterDescription = Resources.TIFFFileFilterDescription + " (*.tif;*.tiff)";

        static internal readonly string WMF                     = ".wmf";
        static internal readonly string WMFFileFilterExtension  = "*.wmf";
        static internal readonly string WMFFileFilterDescription = Resources.WMFFileFilterDescription + " (*.wmf)";
        #endregion
    }
}
