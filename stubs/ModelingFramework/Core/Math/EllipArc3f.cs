// Stand-in for the modelling framework's math library: an elliptical arc kept in float precision.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class EllipArc3f : EllipArc3d
    {
        public EllipArc3f(Point3d center, Vector3d majorAxis, Vector3d minorAxis, float startAngParam, float endAngParam)
            : base(center, majorAxis, minorAxis, startAngParam, endAngParam)
        {
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.EllipticalArc3f; }
        }
    }
}
