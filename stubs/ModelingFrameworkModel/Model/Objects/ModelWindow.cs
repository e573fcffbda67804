// Stand-in for the modelling framework's model layer: a model window and the display renderer that
// draws it (the host's renderer; none unless a host sets it).
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelWindow
    {
        public Autodesk.Catalyst.Components.Display.Renderer.Renderer Renderer { get; set; }
    }
}
