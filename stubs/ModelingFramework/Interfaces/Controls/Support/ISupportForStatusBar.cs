// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForStatusBar : ISupportForControl
    {
        string Text { get; set; }
    }
}
