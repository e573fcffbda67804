// Stand-in for the modelling framework's user interface layer: the command that calibrates an image.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandCanvasCalibrate : Command
    {
        protected CommandCanvasCalibrateInteractor mIteractor;

        protected CommandCanvasCalibrate(Application application)
            : base(application)
        {
        }
    }
}
