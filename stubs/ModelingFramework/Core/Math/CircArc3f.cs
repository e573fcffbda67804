// Stand-in for the modelling framework's math library: a circular arc kept in float precision.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class CircArc3f : CircArc3d
    {
        public CircArc3f(Point3d center, Vector3d normal, Vector3d refVec, float radius, float startAng, float endAng)
            : base(center, normal, refVec, radius, startAng, endAng)
        {
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.CircularArc3f; }
        }
    }
}
