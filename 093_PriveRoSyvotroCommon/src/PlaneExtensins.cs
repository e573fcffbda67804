/*
 * For the plane of a ViewExtentBox, these extensions pick which of six indices serves as left,
 * right, bottom, top, and as min and max along the axis outside the plane. The indices form pairs
 * (0,1), (2,3) and (4,5) for X, Y and Z, and the lower index of each pair goes with left, bottom
 * or min. The plane's first named axis supplies left and right, and its second supplies bottom and
 * top. Any other Plane value throws ArgumentException. Two helpers also convert between Point3D
 * and Vector3D.
 */
using System;
using System.Windows.Media.Media3D;

namespace PriveRo.Syvotro.Common
{
	public static class PlaneExtensins
	{
		public static short BottomIndex(this ViewExtentBox viewExtent)
		{
            switch (viewExtent.Plane)
			{
                case Plane.YZ:
                    return 4;
                case Plane.XZ:
                    return 4;
                case Plane.XY:
				    return 2;
                default:
					throw new ArgumentException();
			}
		}

		public static short LeftIndex(this ViewExtentBox viewExtent)
		{
            switch (viewExtent.Plane)
			{
                case Plane.YZ:
                    return 2;
                case Plane.XZ:
                    return 0;
                case Plane.XY:
                    return 0;
                default:
					throw new ArgumentException();
			}
		}

		public static short MinIndex(this ViewExtentBox viewExtent)
		{
            // Returns the pair for the axis missing from the plane: YZ gives 0, XZ gives 2 and XY
            // gives 4.
            switch (viewExtent.Plane)
			{
                case Plane.YZ:
                    return 0;
                case Plane.XZ:
                    return 2;
                case Plane.XY:
				    return 4;
                default:
					throw new ArgumentException();
			}
		}

		public static short MaxIndex(this ViewExtentBox viewExtent)
		{
            // Always one more than MinIndex for the same plane.
            switch (viewExtent.Plane)
			{
                case Plane.YZ:
                    return 1;
                case Plane.XZ:
                    return 3;
                case Plane.XY:
				    return 5;
                default:
					throw new ArgumentException();
			}
		}

		public static short RightIndex(this ViewExtentBox viewExtent)
		{
            switch (viewExtent.Plane)
			{
                case Plane.YZ:
                    return 3;
                case Plane.XZ:
                    return 1;
                case Plane.XY:
                    return 1;
                default:
					throw new ArgumentException();
			}
		}

		public static short TopIndex(this ViewExtentBox viewExtent)
		{
            switch(viewExtent.Plane)
			{
                case Plane.YZ:
                    return 5;
                case Plane.XZ:
                    return 5;
                case Plane.XY:
                    return 3;
                default:
					throw new ArgumentException();
			}
		}

		public static Vector3D VectorFromPoint(this Point3D point)
		{
			return new Vector3D(point.X, point.Y, point.Z);
		}

		public static Point3D AddVector(this Point3D vector1, Vector3D vector2)
		{
			// Returns a translated point. Point3D and Vector3D are value types, so neither input
			// changes.
			return new Point3D(vector1.X + vector2.X, vector1.Y + vector2.Y, vector1.Z + vector2.Z);
		}
	}
}
