// Stand-in for the modelling framework's model layer: the 3-D sheet of a model document.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelSheet3D : ModelSheet
    {
        public Model Model { get; set; }

        /// <summary>The sheet's background.</summary>
        public SheetBackground Background { get; } = new SheetBackground();

        /// <summary>The grid positions on the sheet snap to.</summary>
        public Grid ActiveGrid { get; set; } = new Grid();

        /// <summary>How the sheet's model is shown.</summary>
        public enum DisplayOptions
        {
            /// <summary>The model as it is (the default).</summary>
            Normal,
            /// <summary>The model as reference entities (see-through, not pickable).</summary>
            ReferenceEntities,
        }

        /// <summary>How the model is shown.</summary>
        public DisplayOptions Display { get; set; }
    }
}
