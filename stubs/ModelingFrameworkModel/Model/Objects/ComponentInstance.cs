// Stand-in for the modelling framework's model layer: one placement of a component definition.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentInstance
    {
        /// <summary>The definition placed.</summary>
        public ComponentDefinition Child { get; set; }

        /// <summary>A grounded instance stays where it is when assembly constraints are solved.</summary>
        public bool Grounded { get; set; }
    }
}
