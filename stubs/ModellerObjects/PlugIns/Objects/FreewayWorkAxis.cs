// Stand-in for the modeller's object model: a work axis of a component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkAxis : WorkAxis
    {
        /// <summary>The name the modeller shows for it.</summary>
        public string FreewayName { get; set; }

        public FreewayWorkAxis(FreewayComponent component, Line3d location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>Puts the axis at the new place.</summary>
        public void SetNewGeometry(Line3d location)
        {
            Location = location;
        }

        /// <summary>Redraws the axis; there is no display here.</summary>
        public void Update()
        {
        }
    }
}
