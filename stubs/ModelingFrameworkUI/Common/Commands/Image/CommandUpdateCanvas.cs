// Stand-in for the modelling framework's user interface layer: the command that reloads the selected image from its file.
// Its work is the host's; the stand-in does nothing.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandUpdateCanvas : Command
    {
        protected CommandUpdateCanvas(Application application)
            : base(application)
        {
        }

        protected override void OnExecute()
        {
        }
    }
}
