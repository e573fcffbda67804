// Stand-in for the modelling framework's model layer: the 3-D sheet of a model document.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelSheet3D : ModelSheet
    {
        public Model Model { get; set; }

        /// <summary>The grid positions on the sheet snap to.</summary>
        public Grid ActiveGrid { get; set; } = new Grid();
    }
}
