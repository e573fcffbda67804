// Stand-in for the modelling framework's model layer: a work axis modelled in a component.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class WorkAxis : WorkGeometry
    {
        /// <summary>Where the axis lies in its component.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Line3d Location { get; set; }

        /// <summary>An origin axis: it stays where it is.</summary>
        public bool Fixed { get; set; }
    }
}
