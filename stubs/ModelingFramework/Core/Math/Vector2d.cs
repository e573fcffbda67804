// Stand-in for the modelling framework's math library: a 2-D vector.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Vector2d
    {
        public double x;
        public double y;

        public Vector2d(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public static readonly Vector2d kZeroVec = new Vector2d(0, 0);

        public double length()
        {
            return System.Math.Sqrt(x * x + y * y);
        }

        public double dotProduct(Vector2d v)
        {
            return x * v.x + y * v.y;
        }

        /// <summary>This vector turned counter-clockwise by the angle (radians).</summary>
        public Vector2d rotateBy(double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            return new Vector2d(x * c - y * s, x * s + y * c);
        }

        /// <summary>Scales this vector to unit length; a zero vector stays zero.</summary>
        public void normalize()
        {
            double len = length();
            if (len > 0)
            {
                x /= len;
                y /= len;
            }
        }

        public static Vector2d operator *(Vector2d v, double s)
        {
            return new Vector2d(v.x * s, v.y * s);
        }

        public static Vector2d operator *(double s, Vector2d v)
        {
            return new Vector2d(v.x * s, v.y * s);
        }

        public static Vector2d operator /(Vector2d v, double s)
        {
            return v * (1.0 / s);
        }
    }
}
