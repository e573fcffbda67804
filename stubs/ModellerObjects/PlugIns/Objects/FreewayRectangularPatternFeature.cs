// Stand-in for the modeller's object model: a rectangular pattern feature.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRectangularPatternFeature : FreewayPatternFeature
    {
        public FreewayRectangularPatternFeature(FreewayComponent component)
        {
            Component = component;
        }

        public int CountU { get; set; }

        public Vector3d DirectionU { get; set; }

        public bool MidU { get; set; }

        public int CountV { get; set; }

        public Vector3d DirectionV { get; set; }

        public bool MidV { get; set; }
    }
}
