// Stand-in for the modelling framework's user interface layer: the command that sets the selected image's transparency.
// Its work is the host's; the stand-in does nothing.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandCanvasTransparency : Command
    {
        protected CommandCanvasTransparency(Application application)
            : base(application)
        {
        }

        protected override void OnExecute()
        {
        }
    }
}
