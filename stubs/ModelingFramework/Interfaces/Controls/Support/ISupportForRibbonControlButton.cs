// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForRibbonControlButton : ISupportForControl
    {
        bool GetPressed(IRibbonControlButton control);
        void SetPressed(IRibbonControlButton control, bool pressed);
        void UpdateToolTips(IControl control);
    }
}
