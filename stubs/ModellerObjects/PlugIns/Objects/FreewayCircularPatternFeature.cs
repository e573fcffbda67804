// Stand-in for the modeller's object model: a circular pattern feature.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCircularPatternFeature : FreewayPatternFeature
    {
        public FreewayCircularPatternFeature(FreewayComponent component)
        {
            Component = component;
        }

        public double Angle { get; set; }

        public double UnitAngle { get; set; }

        public Point3d Center { get; set; }

        public Vector3d Normal { get; set; }

        public bool Mid { get; set; }

        public int OccCount { get; set; }

        public bool Rotate { get; set; }

        public Point3d Root { get; set; }
    }
}
