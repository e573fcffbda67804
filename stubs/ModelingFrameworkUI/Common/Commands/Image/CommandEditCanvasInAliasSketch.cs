// Stand-in for the modelling framework's user interface layer: the command that opens the selected image for editing in a sketching program.
// Its work is the host's; the stand-in does nothing.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public abstract class CommandEditCanvasInAliasSketch : Command
    {
        protected CommandEditCanvasInAliasSketch(Application application)
            : base(application)
        {
        }

        protected override void OnExecute()
        {
        }
    }
}
