// Stand-in for the modelling framework's math library: a 4 x 4 homogeneous 3-D transform, its elements by index (row by row).
// Points and vectors are columns: M * p, with the axes in the first three columns and the translation in the fourth.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Matrix3d
    {
        private readonly double[] mElements = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        public Matrix3d()
        {
        }

        /// <summary>An identity matrix, or all zeros when identity is false.</summary>
        public Matrix3d(bool identity)
        {
            if (!identity)
            {
                System.Array.Clear(mElements, 0, 16);
            }
        }

        /// <summary>The translation to the point.</summary>
        public Matrix3d(Point3d translation)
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
            get { return mElements[index]; }
            set { mElements[index] = value; }
        }

        public double this[int row, int column]
        {
            get { return mElements[row * 4 + column]; }
            set { mElements[row * 4 + column] = value; }
        }

        public double m00
        {
            get { return mElements[0]; }
            set { mElements[0] = value; }
        }

        public double m01
        {
            get { return mElements[1]; }
            set { mElements[1] = value; }
        }

        public double m11
        {
            get { return mElements[5]; }
            set { mElements[5] = value; }
        }

        public void makeIdentity()
        {
            for (int i = 0; i < 16; i++)
            {
                mElements[i] = i % 5 == 0 ? 1 : 0;
            }
        }

        public bool isIdentity()
        {
            for (int i = 0; i < 16; i++)
            {
                if (System.Math.Abs(mElements[i] - (i % 5 == 0 ? 1 : 0)) > Tol.defaultTol.equalVector)
                {
                    return false;
                }
            }
            return true;
        }

        public Vector3d getAxis(int axis)
        {
            return new Vector3d(mElements[axis], mElements[4 + axis], mElements[8 + axis]);
        }

        public void setAxis(int axis, Vector3d v)
        {
            mElements[axis] = v.x;
            mElements[4 + axis] = v.y;
            mElements[8 + axis] = v.z;
        }

        public Point3d getTranslation()
        {
            return new Point3d(mElements[3], mElements[7], mElements[11]);
        }

        public void setTranslation(Vector3d v)
        {
            mElements[3] = v.x;
            mElements[7] = v.y;
            mElements[11] = v.z;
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
                mElements[row * 4] *= sx;
                mElements[row * 4 + 1] *= sy;
                mElements[row * 4 + 2] *= sz;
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
                    mElements[row * 4 + column] = r[row * 3 + column];
                }
                // the centre stays in place: t = c - R * c
                mElements[row * 4 + 3] = (row == 0 ? center.x : row == 1 ? center.y : center.z)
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

        /// <summary>Inverts the matrix in place (Gauss-Jordan); a singular matrix is left unchanged.</summary>
        public Matrix3d invert()
        {
            double[] a = (double[])mElements.Clone();
            double[] inv = new Matrix3d().mElements;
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
            System.Array.Copy(inv, mElements, 16);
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
                        s += a.mElements[row * 4 + k] * b.mElements[k * 4 + col];
                    }
                    r.mElements[row * 4 + col] = s;
                }
            }
            return r;
        }

        /// <summary>The transformed point (divided by w for a projection).</summary>
        public static Point3d operator *(Matrix3d m, Point3d p)
        {
            double[] e = m.mElements;
            double x = e[0] * p.x + e[1] * p.y + e[2] * p.z + e[3];
            double y = e[4] * p.x + e[5] * p.y + e[6] * p.z + e[7];
            double z = e[8] * p.x + e[9] * p.y + e[10] * p.z + e[11];
            double w = e[12] * p.x + e[13] * p.y + e[14] * p.z + e[15];
            return w != 0 && w != 1 ? new Point3d(x / w, y / w, z / w) : new Point3d(x, y, z);
        }

        /// <summary>The transformed vector (no translation).</summary>
        public static Vector3d operator *(Matrix3d m, Vector3d v)
        {
            double[] e = m.mElements;
            return new Vector3d(e[0] * v.x + e[1] * v.y + e[2] * v.z,
                                e[4] * v.x + e[5] * v.y + e[6] * v.z,
                                e[8] * v.x + e[9] * v.y + e[10] * v.z);
        }
    
        public Matrix3d GetInverse()
        {
            return invert();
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
                if (System.Math.Abs(mElements[i] - matrix.mElements[i]) > Tol.defaultTol.equalPoint)
                    return false;
            return true;
        }
    }
}
