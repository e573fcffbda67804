// Stand-in for the modelling framework: what the host UI layer does for the toolbox panels (implemented by the host).
namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForToolboxPanels : ISupportForControl
    {
        bool Visible { get; set; }
    }
}
