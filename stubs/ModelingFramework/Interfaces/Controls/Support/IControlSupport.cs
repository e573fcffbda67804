// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface IControlSupport
    {
        ISupportForControl GetSupport(IControl control);
        ISupportForRibbon SupportForRibbon { get; }
        ISupportForRibbonPage SupportForRibbonPage { get; }
        ISupportForToolTip SupportForToolTip { get; }
        ISupportForToolboxPanels SupportForToolboxPanels { get; }
        ISupportForStatusBar SupportForStatusBar { get; }
    }
}
