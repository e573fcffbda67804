// Stand-in for the modelling framework's user interface layer: base of a command that acts on the
// model document (it may say it neither ends nor interrupts the running command).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Base
{
    public abstract class CommandForModel : Command
    {
        protected CommandForModel(Application application)
            : base(application)
        {
        }
    }
}
