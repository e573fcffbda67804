// Stand-in for the modelling framework's math library: a float quaternion.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Quatf
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quatf(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    

        /// <summary>The rotation of the matrix's upper 3 x 3 part.</summary>
        public Quatf(Matrix3d m)
        {
            double trace = m[0, 0] + m[1, 1] + m[2, 2];
            double x, y, z, w;
            if (trace > 0)
            {
                double s = System.Math.Sqrt(trace + 1.0) * 2;
                w = 0.25 * s; x = (m[2, 1] - m[1, 2]) / s; y = (m[0, 2] - m[2, 0]) / s; z = (m[1, 0] - m[0, 1]) / s;
            }
            else if (m[0, 0] > m[1, 1] && m[0, 0] > m[2, 2])
            {
                double s = System.Math.Sqrt(1.0 + m[0, 0] - m[1, 1] - m[2, 2]) * 2;
                w = (m[2, 1] - m[1, 2]) / s; x = 0.25 * s; y = (m[0, 1] + m[1, 0]) / s; z = (m[0, 2] + m[2, 0]) / s;
            }
            else if (m[1, 1] > m[2, 2])
            {
                double s = System.Math.Sqrt(1.0 + m[1, 1] - m[0, 0] - m[2, 2]) * 2;
                w = (m[0, 2] - m[2, 0]) / s; x = (m[0, 1] + m[1, 0]) / s; y = 0.25 * s; z = (m[1, 2] + m[2, 1]) / s;
            }
            else
            {
                double s = System.Math.Sqrt(1.0 + m[2, 2] - m[0, 0] - m[1, 1]) * 2;
                w = (m[1, 0] - m[0, 1]) / s; x = (m[0, 2] + m[2, 0]) / s; y = (m[1, 2] + m[2, 1]) / s; z = 0.25 * s;
            }
            X = (float)x; Y = (float)y; Z = (float)z; W = (float)w;
        }

        public void Normalize()
        {
            float len = (float)System.Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            if (len > 0)
            {
                X /= len; Y /= len; Z /= len; W /= len;
            }
        }

        public bool IsIdentity()
        {
            return X == 0 && Y == 0 && Z == 0 && System.Math.Abs(W) == 1;
        }

        /// <summary>Writes the rotation into the matrix's upper 3 x 3 part.</summary>
        public void MakeMatrix(ref Matrix3d m)
        {
            double x = X, y = Y, z = Z, w = W;
            m[0, 0] = 1 - 2 * (y * y + z * z); m[0, 1] = 2 * (x * y - z * w); m[0, 2] = 2 * (x * z + y * w);
            m[1, 0] = 2 * (x * y + z * w); m[1, 1] = 1 - 2 * (x * x + z * z); m[1, 2] = 2 * (y * z - x * w);
            m[2, 0] = 2 * (x * z - y * w); m[2, 1] = 2 * (y * z + x * w); m[2, 2] = 1 - 2 * (x * x + y * y);
        }
    }
}
