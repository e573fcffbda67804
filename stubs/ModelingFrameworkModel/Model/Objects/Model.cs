// Stand-in for the modelling framework's model layer: the model a 3-D sheet shows, its root
// definition and the instance that places it.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class Model
    {
        public ComponentDefinition ComponentDefinition { get; set; }

        public ComponentInstance ComponentInstance { get; set; }
    }
}
