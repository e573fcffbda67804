// Stand-in for the modelling framework: a control object of the ribbon/menu/toolbox model (implemented by the controls part).
namespace Autodesk.Catalyst.Components.Interfaces.Controls.Objects
{
    public interface IRibbonControlButton : IControl
    {
        bool Pressed { get; set; }
    }
}
