// Stand-in for the modelling framework's math library: a torus around an axis.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Torus : Entity3d
    {
        public Torus(Point3d center, Vector3d axis, double majorRadius, double minorRadius)
        {
            Center = center;
            Axis = axis;
            MajorRadius = majorRadius;
            MinorRadius = minorRadius;
        }

        public Point3d Center { get; private set; }
        public Vector3d Axis { get; private set; }
        public double MajorRadius { get; private set; }
        public double MinorRadius { get; private set; }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.Torus; }
        }
    }
}
