// Stand-in for the modelling framework: what a command hands a control to act on its use.
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Handlers
{
    public interface IRibbonControlButtonHandler : IControlHandler
    {
        /// <summary>The handler is attached to the control (called when it becomes the control's handler).</summary>
        void Advise(IControl control);
        void UnAdvise(IControl control);
    }
}
