// Stand-in for the modelling framework's model layer: a work point modelled in a component.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class WorkPoint : WorkGeometry
    {
        /// <summary>Where the point lies in its component.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d Location { get; set; }
    }
}
