// Stand-in for the modelling framework's model layer: the definition of a part (a component that
// holds bodies and sketches).
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class Part : ComponentDefinition
    {
        public Part(ModelDocument document)
            : base(document)
        {
        }
    }
}
