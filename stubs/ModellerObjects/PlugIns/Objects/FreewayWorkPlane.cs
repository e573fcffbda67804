// Stand-in for the modeller's object model: a work plane of a component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkPlane : WorkPlane
    {
        /// <summary>The name the modeller shows for it.</summary>
        public string FreewayName { get; set; }

        /// <summary>The name shown for the work plane (its browser name).</summary>
        public string FreewayDisplayName
        {
            get { return FreewayName; }
        }

        public FreewayWorkPlane(FreewayComponent component, BoundedPlane location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>An origin plane: it stays where it is.</summary>
        public bool Fixed { get; set; }

        /// <summary>Puts the plane at the new place.</summary>
        public void SetNewGeometry(BoundedPlane location)
        {
            Location = location;
        }

        /// <summary>The work-geometry group the plane is listed under, or null.</summary>
        public FreewayWorkGeometries WorkGeometries { get; set; }

        public object BrowserParent()
        {
            return WorkGeometries;
        }
    }
}
