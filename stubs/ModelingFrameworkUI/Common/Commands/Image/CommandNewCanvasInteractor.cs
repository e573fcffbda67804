// Stand-in for the modelling framework's user interface layer: the interaction that places a new,
// empty image (canvas) in the model; it is placed as any image is.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public class CommandNewCanvasInteractor : CommandPlaceCanvasInteractor
    {
        public CommandNewCanvasInteractor(Application application, Document document, Command command)
            : base(application, document, command)
        {
        }
    }
}
