// Stand-in for the modelling framework's math library: a quaternion.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Quatd
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public Quatd(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }
}
