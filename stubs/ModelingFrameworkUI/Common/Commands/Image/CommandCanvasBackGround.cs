// Stand-in for the modelling framework's user interface layer: the command that shows the selected image behind the model.
// Its work is the host's; the stand-in does nothing.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandCanvasBackGround : Command
    {
        protected CommandCanvasBackGround(Application application)
            : base(application)
        {
        }

        protected override void OnExecute()
        {
        }
    }
}
