// Stand-in for the modeller's object model: a work axis of a component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkAxis
    {
        public FreewayWorkAxis(FreewayComponent component, Line3d location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>The component the axis is modelled in.</summary>
        public ComponentDefinition Component { get; private set; }

        public Line3d Location { get; set; }

        /// <summary>An origin axis: it stays where it is.</summary>
        public bool Fixed { get; set; }
    }
}
