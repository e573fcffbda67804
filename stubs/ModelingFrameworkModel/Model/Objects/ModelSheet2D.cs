// Stand-in for the modelling framework's model layer: the 2-D sheet (a drawing) of a model document.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelSheet2D : ModelSheet
    {
        public Model2D Model2D { get; set; }
    }
}
