// Stand-in for the modelling framework's user interface layer: the interaction of a viewing
// command (orbit, pan, zoom, look at) that runs over another command.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Base
{
    public class CommandForViewingInteractor : Interactor
    {
        public CommandForViewingInteractor(Command command)
            : base(command)
        {
        }
    }
}
