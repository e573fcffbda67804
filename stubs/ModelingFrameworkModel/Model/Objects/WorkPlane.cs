// Stand-in for the modelling framework's model layer: a work plane modelled in a component.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class WorkPlane : WorkGeometry
    {
        /// <summary>Where the plane lies in its component.</summary>
        public Autodesk.Catalyst.Components.Core.Math.BoundedPlane Location { get; set; }
    }
}
