// Stand-in for the modelling framework's math library: a cone (the surface of a conical face).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Cone : Surface
    {
        public override Entity3dType EntityType
        {
            get { return Entity3dType.Cone3d; }
        }

        public override SurfaceType SurfaceType
        {
            get { return SurfaceType.Cone; }
        }
    }
}
