// Stand-in for the modeller's object model: a work point of a component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkPoint
    {
        public FreewayWorkPoint(FreewayComponent component, Point3d location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>The component the point is modelled in.</summary>
        public ComponentDefinition Component { get; private set; }

        public Point3d Location { get; set; }
    }
}
