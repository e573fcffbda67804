// Stand-in for the modelling framework's model layer: a sheet of a model document and its camera.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelSheet : Autodesk.Catalyst.Components.Framework.Objects.Sheet
    {
        public Camera ActiveCamera { get; set; }

        /// <summary>The display scene of the sheet.</summary>
        public Autodesk.Catalyst.Components.Display.Scene.Scene Scene { get; set; }
    }
}
