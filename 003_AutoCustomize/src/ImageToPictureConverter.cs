using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoCustomize
{
    /// <summary>
    /// Derives from AxHost only to reach its protected static GetIPictureDispFromPicture; the
    /// private constructor keeps it uninstantiated.
    /// </summary>
    public sealed class ImageToPictureConverter : AxHost
    {
         private ImageToPictureConverter() : base(null) { }

        public static stdole.IPictureDisp Convert(Image image)
        {
            return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture(image);
        }
    }
}
