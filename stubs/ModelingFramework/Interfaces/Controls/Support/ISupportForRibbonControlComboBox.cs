// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForRibbonControlComboBox : ISupportForControl
    {
        object GetSelectedItem(IControl control);
        void SetSelectedItem(IControl control, IRibbonControlComboBoxItem item);
        void UpdateToolTips(IControl control);
    }
}
