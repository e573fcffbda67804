// Stand-in for the modelling framework's user interface layer: the command that places an image file
// in the model (the modeller's command picks the file and starts the interactor).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandPlaceCanvas : Command
    {
        /// <summary>The image files the file dialog offers.</summary>
        protected string mDlgFILTER = "Image files (*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff";
        protected CommandPlaceCanvasInteractor mInteractor;

        protected CommandPlaceCanvas(Application application)
            : base(application)
        {
        }
    }
}
