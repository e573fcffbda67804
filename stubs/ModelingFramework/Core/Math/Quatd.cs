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

        /// <summary>The rotation of the matrix's upper 3 x 3 part (which must be a pure rotation).</summary>
        public Quatd(Matrix3d m)
        {
            double trace = m[0, 0] + m[1, 1] + m[2, 2];
            if (trace > 0)
            {
                double s = System.Math.Sqrt(trace + 1.0) * 2;
                W = 0.25 * s;
                X = (m[2, 1] - m[1, 2]) / s;
                Y = (m[0, 2] - m[2, 0]) / s;
                Z = (m[1, 0] - m[0, 1]) / s;
            }
            else if (m[0, 0] > m[1, 1] && m[0, 0] > m[2, 2])
            {
                double s = System.Math.Sqrt(1.0 + m[0, 0] - m[1, 1] - m[2, 2]) * 2;
                W = (m[2, 1] - m[1, 2]) / s;
                X = 0.25 * s;
                Y = (m[0, 1] + m[1, 0]) / s;
                Z = (m[0, 2] + m[2, 0]) / s;
            }
            else if (m[1, 1] > m[2, 2])
            {
                double s = System.Math.Sqrt(1.0 + m[1, 1] - m[0, 0] - m[2, 2]) * 2;
                W = (m[0, 2] - m[2, 0]) / s;
                X = (m[0, 1] + m[1, 0]) / s;
                Y = 0.25 * s;
                Z = (m[1, 2] + m[2, 1]) / s;
            }
            else
            {
                double s = System.Math.Sqrt(1.0 + m[2, 2] - m[0, 0] - m[1, 1]) * 2;
                W = (m[1, 0] - m[0, 1]) / s;
                X = (m[0, 2] + m[2, 0]) / s;
                Y = (m[1, 2] + m[2, 1]) / s;
                Z = 0.25 * s;
            }
        }
    }
}
