// Stand-in for the modelling framework's user interface layer: the command that places a new, empty
// image (canvas) in the model.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandNewCanvas : Command
    {
        protected CommandNewCanvasInteractor mInteractor;

        protected CommandNewCanvas(Application application)
            : base(application)
        {
        }

        /// <summary>A white image for the new canvas.</summary>
        protected Bitmap NewEmptyBitmap()
        {
            Bitmap bitmap = new Bitmap(512, 512);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            return bitmap;
        }
    }
}
