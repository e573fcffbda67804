// Stand-in for the modelling framework's model layer: a plane that annotations of a component
// (3-D dimensions) are placed on.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class AnnotationPlane
    {
    
        /// <summary>Where the plane lies in its component.</summary>
        public Autodesk.Catalyst.Components.Core.Math.BoundedPlane Location { get; set; }

        /// <summary>Whether the plane and its annotations are shown.</summary>
        public bool Visible { get; set; } = true;
}
}
