// Stand-in for the modeller's UI: the preview pane beside a file dialog; it shows the picture it is
// given (none clears it).
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.UI.Controls.FreewayFileDialog
{
    public class FilePreviewDialog
    {
        /// <summary>The picture shown; null when the pane is clear.</summary>
        public Bitmap Image { get; private set; }

        public void ShowImage(Bitmap bitmap)
        {
            Image = bitmap;
        }
    }
}
