/*
 * Static geometry helpers: angle constants, rotations of a 3D point about each axis, conversion
 * between plane Csaw coordinates and 3D points using the polar and azimuth angles of a reference
 * vector, and a 2D box overlap test. Every method returns a new object or a number and leaves its
 * inputs unchanged.
 */
using System;

using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using Gdiplus;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
	public class MathNet

	{
		public static double Precision = 1e-12;
		public static double ProjectPrecision = 1e-05;

		public static double Pi = 3.141592653589793;
		public static double PiValue = 3.141592653589793;
		public static double PiDouble = 6.283185307179586;
		public static double PiHalf = 1.5707963267948966;
		/// <summary>
		/// Multiply degrees by this to get radians; RadianDegree is its inverse.
		/// </summary>
		public static double DegreeRadian = 0.017453292519943295;
		public static double RadianDegree = 57.29577951308232;
		public static double Sqrt2 = 1.4142135623730951;
		public static double Ln2 = 0.6931471805599453;

		/// <summary>
		/// Positive alpha turns y toward z: (0, 1, 0) by π/2 gives about (0, 0, 1). In the same way
		/// PivotTurnY turns x toward z and PivotTurnZ turns x toward y.
		/// </summary>
		public static LocatorZNet PivotTurnX(LocatorZNet loc, double alpha)

		{
			LocatorZNet locatorZ = null;
			locatorZ = new LocatorZNet();
			double cos = Math.Cos(alpha);
			double sin = Math.Sin(alpha);
			locatorZ.x = loc.x;
			locatorZ.y = cos * loc.y - sin * loc.z;
			locatorZ.z = sin * loc.y + cos * loc.z;
			return locatorZ;
		}


		public static LocatorZNet PivotTurnY(LocatorZNet loc, double alpha)

		{
			LocatorZNet locatorZ = null;
			locatorZ = new LocatorZNet();
			double cos = Math.Cos(alpha);
			double sin = Math.Sin(alpha);
			locatorZ.x = cos * loc.x - sin * loc.z;
			locatorZ.y = loc.y;
			locatorZ.z = sin * loc.x + cos * loc.z;
			return locatorZ;
		}


		public static LocatorZNet PivotTurnZ(LocatorZNet loc, double alpha)
		{
			LocatorZNet locatorZ = null;
			locatorZ = new LocatorZNet();
			double cos = Math.Cos(alpha);
			double sin = Math.Sin(alpha);
			locatorZ.x = cos * loc.x - sin * loc.y;
			locatorZ.y = sin * loc.x + cos * loc.y;
			locatorZ.z = loc.z;
			return locatorZ;
		}


		/// <summary>
		/// Places the plane point at a height equal to the reference vector's length, then tilts it
		/// by the reference's polar angle about the axis its azimuth sets. For reference (0, 0, 5)
		/// the polar angle is 0, so (1, 2) becomes (1, 2, 5) with no turns. A zero-length reference
		/// is replaced by normal for the angles, and the height stays 0.
		/// </summary>
		public static LocatorZNet FromCsawToGeo(LocatorNet csawLoc, LocatorZNet originalLocator, LocatorZNet normal)
		{
			LocatorZNet locatorZ = null;
			LocatorZNet locatorZ2 = null;
			locatorZ = new LocatorZNet();
			locatorZ.x = csawLoc.x;
			locatorZ.y = csawLoc.y;
			locatorZ.z = Math.Sqrt(originalLocator.x * originalLocator.x + originalLocator.y * originalLocator.y + originalLocator.z * originalLocator.z);
			locatorZ2 = originalLocator;
			if (locatorZ.z == 0.0)
			{
				locatorZ2 = normal;
			}
			double csawAlpha = MathNet.CalculateCsawAlpha(locatorZ2);
			if (csawAlpha != 0.0)
			{
				double csawBeta = MathNet.CalculateCsawBeta(locatorZ2);
				locatorZ = MathNet.PivotTurnZ(locatorZ, -csawBeta);
				locatorZ = MathNet.PivotTurnY(locatorZ, -csawAlpha);
				locatorZ = MathNet.PivotTurnZ(locatorZ, csawBeta);
			}
			return locatorZ;
		}


		/// <summary>
		/// Applies FromCsawToGeo's three turns in reverse order with opposite angles, undoing its
		/// rotation, then keeps x and y and drops z.
		/// </summary>
		public static LocatorNet FromGeoToCsaw(LocatorZNet geoLoc, LocatorZNet originalLocator, LocatorZNet normal)
		{
			LocatorZNet locatorZ = null;
			LocatorNet locatorNet = null;
			locatorZ = null;
			locatorNet = new LocatorNet();
			locatorZ = originalLocator;
			if (originalLocator.x * originalLocator.x + originalLocator.y * originalLocator.y + originalLocator.z * originalLocator.z == 0.0)
			{
				locatorZ = normal;
			}
			double csawAlpha = MathNet.CalculateCsawAlpha(locatorZ);
			if (csawAlpha != 0.0)
			{
				double csawBeta = MathNet.CalculateCsawBeta(locatorZ);
				geoLoc = MathNet.PivotTurnZ(geoLoc, -csawBeta);
				geoLoc = MathNet.PivotTurnY(geoLoc, csawAlpha);
				geoLoc = MathNet.PivotTurnZ(geoLoc, csawBeta);
			}
			locatorNet.x = geoLoc.x;
			locatorNet.y = geoLoc.y;
			return locatorNet;
		}


		/// <summary>
		/// Angle between the vector and +z, from 0 to π; (1, 0, 0) gives π/2. The vector must be
		/// nonzero, since its length is the divisor.
		/// </summary>
		public static double CalculateCsawAlpha(LocatorZNet originalLocator)
		{
			double result = 0.0;
			result = Math.Acos(originalLocator.z / Math.Sqrt(originalLocator.x * originalLocator.x + originalLocator.y * originalLocator.y + originalLocator.z * originalLocator.z));
			return result;
		}


		/// <summary>
		/// Azimuth of the xy part from +x, in (-π, π]: (0, -1, z) gives -π/2, (-1, 0, z) gives π,
		/// and a vector on the z axis gives 0.
		/// </summary>
		public static double CalculateCsawBeta(LocatorZNet originalLocator)
		{
			double beta = 0.0;
			double xyLength = 0.0;
			xyLength = Math.Sqrt(originalLocator.x * originalLocator.x + originalLocator.y * originalLocator.y);
			if (xyLength == 0.0)
			{
				return 0.0;
			}
			beta = Math.Acos(originalLocator.x / xyLength);
			if (originalLocator.y < 0.0)
			{
				beta = -beta;
			}
			return beta;
		}


		/// <summary>
		/// Edges compare strictly, so boxes that only touch still intersect: [0,1]×[0,1] and
		/// [1,2]×[0,1] give true. Expects left ≤ right and bottom ≤ top; a null box gives false.
		/// </summary>
		public static bool IntersectBox2DNet(Box2DNet firstNet, Box2DNet secondNet)
		{
			bool result;
			if (firstNet == null || secondNet == null || firstNet.left > secondNet.right || firstNet.right < secondNet.left || firstNet.bottom > secondNet.top || firstNet.top < secondNet.bottom)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}


		public MathNet()

		{
		}

	}
}
