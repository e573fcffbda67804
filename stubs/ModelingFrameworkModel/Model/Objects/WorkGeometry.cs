// Stand-in for the modelling framework's model layer: a work plane, axis or point modelled in a
// component.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class WorkGeometry
    {
        public ComponentDefinition Component { get; protected set; }
    
        /// <summary>Whether the work geometry is shown.</summary>
        public bool Visible { get; set; } = true;
    }
}
