// Stand-in for the modelling framework's math library: a 4 x 4 homogeneous 3-D transform, its elements by index (row by row).
// Points and vectors are columns: M * p, with the axes in the first three columns and the translation in the fourth.
// A value type, as its callers take it: a copy (assignment, argument, returned value) is a matrix of its own.
// new Matrix3d() is the identity; default(Matrix3d) is all zeros.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Matrix3d
    {
        private double e0, e1, e2, e3, e4, e5, e6, e7, e8, e9, e10, e11, e12, e13, e14, e15;

        /// <summary>The element at the index (row by row).</summary>
        private static ref double Element(ref Matrix3d m, int index)
        {
            switch (index)
            {
                case 0: return ref m.e0;
                case 1: return ref m.e1;
                case 2: return ref m.e2;
                case 3: return ref m.e3;
                case 4: return ref m.e4;
                case 5: return ref m.e5;
                case 6: return ref m.e6;
                case 7: return ref m.e7;
                case 8: return ref m.e8;
                case 9: return ref m.e9;
                case 10: return ref m.e10;
                case 11: return ref m.e11;
                case 12: return ref m.e12;
                case 13: return ref m.e13;
                case 14: return ref m.e14;
                case 15: return ref m.e15;
                default: throw new System.IndexOutOfRangeException();
            }
        }

        public Matrix3d()
        {
            makeIdentity();
        }

        /// <summary>An identity matrix, or all zeros when identity is false.</summary>
        public Matrix3d(bool identity)
        {
            if (identity)
            {
                makeIdentity();
            }
        }

        /// <summary>The translation to the point.</summary>
        public Matrix3d(Point3d translation)
            : this()
        {
            setTranslation(translation);
        }

        /// <summary>A new identity matrix.</summary>
        public static Matrix3d Identity
        {
            get { return new Matrix3d(); }
        }

        public double this[int index]
        {
            get { return Element(ref this, index); }
            set { Element(ref this, index) = value; }
        }

        public double this[int row, int column]
        {
            get { return Element(ref this, row * 4 + column); }
            set { Element(ref this, row * 4 + column) = value; }
        }

        public double m00
        {
            get { return this[0]; }
            set { this[0] = value; }
        }

        public double m01
        {
            get { return this[1]; }
            set { this[1] = value; }
        }

        public double m11
        {
            get { return this[5]; }
            set { this[5] = value; }
        }

        public void makeIdentity()
        {
            for (int i = 0; i < 16; i++)
            {
                this[i] = i % 5 == 0 ? 1 : 0;
            }
        }

        public bool isIdentity()
        {
            for (int i = 0; i < 16; i++)
            {
                if (System.Math.Abs(this[i] - (i % 5 == 0 ? 1 : 0)) > Tol.defaultTol.equalVector)
                {
                    return false;
                }
            }
            return true;
        }

        public Vector3d getAxis(int axis)
        {
            return new Vector3d(this[axis], this[4 + axis], this[8 + axis]);
        }

        public void setAxis(int axis, Vector3d v)
        {
            this[axis] = v.x;
            this[4 + axis] = v.y;
            this[8 + axis] = v.z;
        }

        public Point3d getTranslation()
        {
            return new Point3d(this[3], this[7], this[11]);
        }

        public void setTranslation(Vector3d v)
        {
            this[3] = v.x;
            this[7] = v.y;
            this[11] = v.z;
        }

        public void setTranslation(Point3d p)
        {
            setTranslation(p - Point3d.kOrigin);
        }

        /// <summary>Scales the three axes (this = this * scale).</summary>
        public void scale(double sx, double sy, double sz)
        {
            for (int row = 0; row < 4; row++)
            {
                this[row * 4] *= sx;
                this[row * 4 + 1] *= sy;
                this[row * 4 + 2] *= sz;
            }
        }

        /// <summary>The rotation by the angle (radians, right-handed) about the axis through the point.</summary>
        public void setRotation(Point3d center, Vector3d axis, double angle)
        {
            Vector3d u = axis.normal();
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle), t = 1 - c;
            double[] r =
            {
                t * u.x * u.x + c, t * u.x * u.y - s * u.z, t * u.x * u.z + s * u.y,
                t * u.x * u.y + s * u.z, t * u.y * u.y + c, t * u.y * u.z - s * u.x,
                t * u.x * u.z - s * u.y, t * u.y * u.z + s * u.x, t * u.z * u.z + c
            };
            makeIdentity();
            for (int row = 0; row < 3; row++)
            {
                for (int column = 0; column < 3; column++)
                {
                    this[row * 4 + column] = r[row * 3 + column];
                }
                // the centre stays in place: t = c - R * c
                this[row * 4 + 3] = (row == 0 ? center.x : row == 1 ? center.y : center.z)
                    - (r[row * 3] * center.x + r[row * 3 + 1] * center.y + r[row * 3 + 2] * center.z);
            }
        }

        /// <summary>The transform from the coordinate system (origin and axes) to world.</summary>
        public void setCoordinateSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        {
            makeIdentity();
            setAxis(0, xAxis);
            setAxis(1, yAxis);
            setAxis(2, zAxis);
            setTranslation(origin);
        }

        /// <summary>Inverts the matrix in place (Gauss-Jordan) and returns it; a singular matrix is left unchanged.</summary>
        public Matrix3d invert()
        {
            Matrix3d a = this, inv = new Matrix3d();
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                {
                    if (System.Math.Abs(a[row * 4 + col]) > System.Math.Abs(a[pivot * 4 + col]))
                    {
                        pivot = row;
                    }
                }
                if (System.Math.Abs(a[pivot * 4 + col]) < 1e-300)
                {
                    return this;
                }
                for (int k = 0; k < 4; k++)
                {
                    double t = a[col * 4 + k]; a[col * 4 + k] = a[pivot * 4 + k]; a[pivot * 4 + k] = t;
                    t = inv[col * 4 + k]; inv[col * 4 + k] = inv[pivot * 4 + k]; inv[pivot * 4 + k] = t;
                }
                double d = a[col * 4 + col];
                for (int k = 0; k < 4; k++)
                {
                    a[col * 4 + k] /= d;
                    inv[col * 4 + k] /= d;
                }
                for (int row = 0; row < 4; row++)
                {
                    if (row != col)
                    {
                        double f = a[row * 4 + col];
                        for (int k = 0; k < 4; k++)
                        {
                            a[row * 4 + k] -= f * a[col * 4 + k];
                            inv[row * 4 + k] -= f * inv[col * 4 + k];
                        }
                    }
                }
            }
            this = inv;
            return this;
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            Matrix3d r = new Matrix3d(false);
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                    {
                        s += a[row * 4 + k] * b[k * 4 + col];
                    }
                    r[row * 4 + col] = s;
                }
            }
            return r;
        }

        /// <summary>The transformed point (divided by w for a projection).</summary>
        public static Point3d operator *(Matrix3d m, Point3d p)
        {
            double x = m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3];
            double y = m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7];
            double z = m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11];
            double w = m[12] * p.x + m[13] * p.y + m[14] * p.z + m[15];
            return w != 0 && w != 1 ? new Point3d(x / w, y / w, z / w) : new Point3d(x, y, z);
        }

        /// <summary>The transformed vector (no translation).</summary>
        public static Vector3d operator *(Matrix3d m, Vector3d v)
        {
            return new Vector3d(m[0] * v.x + m[1] * v.y + m[2] * v.z,
                                m[4] * v.x + m[5] * v.y + m[6] * v.z,
                                m[8] * v.x + m[9] * v.y + m[10] * v.z);
        }
    
        /// <summary>The inverse (this matrix is left as it is).</summary>
        public Matrix3d GetInverse()
        {
            Matrix3d inverse = this;
            return inverse.invert();
        }
    
        public static Point3f operator *(Matrix3d m, Point3f p)
        {
            return (Point3f)(m * (Point3d)p);
        }

        public static Vector3f operator *(Matrix3d m, Vector3f v)
        {
            return (Vector3f)(m * (Vector3d)v);
        }

        /// <summary>The transform from the plane's coordinate system (its point, directions and normal) to world.</summary>
        public void setCoordinateSystem(Plane plane)
        {
            setCoordinateSystem(plane.pointOnPlane, plane.directionU.normal(), plane.directionV.normal(), plane.normal.normal());
        }

        /// <summary>isIdentity at the default tolerance.</summary>
        public bool isNearIdentity()
        {
            return isIdentity();
        }

        /// <summary>Scales the three axes alike.</summary>
        public void scale(double s)
        {
            scale(s, s, s);
        }

        /// <summary>True when every element equals the other matrix's within the default tolerance.</summary>
        public bool isEqual(Matrix3d matrix)
        {
            for (int i = 0; i < 16; i++)
                if (System.Math.Abs(this[i] - matrix[i]) > Tol.defaultTol.equalPoint)
                    return false;
            return true;
        }
    }
}
