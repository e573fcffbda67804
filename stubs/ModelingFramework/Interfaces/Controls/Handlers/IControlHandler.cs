// Stand-in for the modelling framework: what acts for a control object (a command); the control's
// handler is told when it is attached to a control and detached from it.
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Handlers
{
    public interface IControlHandler
    {
        void Advise(IControl control);
        void UnAdvise(IControl control);
    }
}
