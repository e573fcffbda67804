// Stand-in for the modelling framework's math library: packs unit normals (x, y, z triples) into one
// 32-bit value each (octahedral mapping, 16 bits per coordinate) and back.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public static class NormalEncoder
    {
        public static void Encode(float[] normals, int[] encoded)
        {
            for (int i = 0; i < encoded.Length; i++)
            {
                double x = normals[3 * i], y = normals[3 * i + 1], z = normals[3 * i + 2];
                double sum = System.Math.Abs(x) + System.Math.Abs(y) + System.Math.Abs(z);
                if (sum == 0)
                {
                    sum = 1;
                }
                double u = x / sum, v = y / sum;
                if (z < 0)
                {
                    double fu = (1 - System.Math.Abs(v)) * (u >= 0 ? 1 : -1);
                    double fv = (1 - System.Math.Abs(u)) * (v >= 0 ? 1 : -1);
                    u = fu;
                    v = fv;
                }
                encoded[i] = (Quantize(u) << 16) | Quantize(v);
            }
        }

        public static void Decode(int[] encoded, float[] normals)
        {
            for (int i = 0; i < encoded.Length; i++)
            {
                double u = Expand((encoded[i] >> 16) & 0xFFFF), v = Expand(encoded[i] & 0xFFFF);
                double z = 1 - System.Math.Abs(u) - System.Math.Abs(v);
                if (z < 0)
                {
                    double fu = (1 - System.Math.Abs(v)) * (u >= 0 ? 1 : -1);
                    double fv = (1 - System.Math.Abs(u)) * (v >= 0 ? 1 : -1);
                    u = fu;
                    v = fv;
                }
                double length = System.Math.Sqrt(u * u + v * v + z * z);
                normals[3 * i] = (float)(u / length);
                normals[3 * i + 1] = (float)(v / length);
                normals[3 * i + 2] = (float)(z / length);
            }
        }

        private static int Quantize(double value)
        {
            return (int)System.Math.Round((value + 1) * 0.5 * 65535);
        }

        private static double Expand(int value)
        {
            return value / 65535.0 * 2 - 1;
        }
    }
}
