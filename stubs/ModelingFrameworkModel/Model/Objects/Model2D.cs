// Stand-in for the modelling framework's model layer: the model a 2-D sheet (a drawing) shows, and
// the definition of its root component.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class Model2D
    {
        public ComponentDefinition ComponentDefinition { get; set; }
    }
}
