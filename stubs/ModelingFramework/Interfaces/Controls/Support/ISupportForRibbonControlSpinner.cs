// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForRibbonControlSpinner : ISupportForControl
    {
        object GetValue(IControl control);
        void SetValue(IControl control, object value);
        object GetChange(IControl control);
        void SetChange(IControl control, object change);
        bool GetIsEditable(IControl control);
        void SetIsEditable(IControl control, bool editable);
        void SetImage(IControl control, Bitmap image);
        void UpdateToolTips(IControl control);
    }
}
