// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForToolTip
    {
        void SetToolTip(object target, object content);
        void Show(IToolTip toolTip, int millisecondsDelay);
        void Close();
    }
}
