// Stand-in for the modeller's object model: a work plane of a component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkPlane
    {
        public FreewayWorkPlane(FreewayComponent component, BoundedPlane location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>The component the plane is modelled in.</summary>
        public ComponentDefinition Component { get; private set; }

        public BoundedPlane Location { get; set; }

        /// <summary>An origin plane: it stays where it is.</summary>
        public bool Fixed { get; set; }
    }
}
