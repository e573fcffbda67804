// Stand-in for the modeller's object model: a work point of a component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkPoint : WorkPoint
    {
        /// <summary>The name the modeller shows for it.</summary>
        public string FreewayName { get; set; }

        public FreewayWorkPoint(FreewayComponent component, Point3d location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>Puts the point at the new place.</summary>
        public void SetNewGeometry(Point3d location)
        {
            Location = location;
        }
    }
}
