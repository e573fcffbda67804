// Stand-in for the modelling framework's model layer: a model window and the display renderer that
// draws it (the host's renderer; none unless a host sets it).
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelWindow : Autodesk.Catalyst.Components.Framework.Objects.Window
    {
        public Autodesk.Catalyst.Components.Display.Renderer.Renderer Renderer { get; set; }

        /// <summary>The model document shown in the window.</summary>
        public ModelDocument ModelDocument { get; set; }

        /// <summary>Heads-up displays draw their display lists into the model window's scene.</summary>
        protected override Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayDrawContext CreateHeadsUpDisplayDrawContext()
        {
            return new ModelHeadsUpDisplayDrawContext(this);
        }
    }
}
