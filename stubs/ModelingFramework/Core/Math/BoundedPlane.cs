// Stand-in for the modelling framework's math library: a plane patch spanned by two directions from a point.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class BoundedPlane : Entity3d
    {
        public Point3d pointOnPlane;
        public Vector3d directionU;
        public Vector3d directionV;

        public BoundedPlane(Point3d pointOnPlane, Vector3d directionU, Vector3d directionV)
        {
            this.pointOnPlane = pointOnPlane;
            this.directionU = directionU;
            this.directionV = directionV;
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.BoundedPlane; }
        }
    }
}
