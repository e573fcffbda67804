// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForControl
    {
        void SetText(IControl control, string text);
        bool GetEnabled(IControl control);
        void SetEnabled(IControl control, bool enabled);
        void SetVisible(IControl control, bool visible);
        void SetIcon(IControl control, Icon icon);
    }
}
