// Stand-in for the modelling framework's geometry: the intersections of two 3-D curves. Worked
// out here for two lines or segments; other curve pairs were the framework's and give none.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public class CurveCurveInt3d
    {
        private readonly List<Point3d> mPoints = new List<Point3d>();
        private readonly List<double> mParams1 = new List<double>();
        private readonly List<double> mParams2 = new List<double>();

        public CurveCurveInt3d(Curve3d curve1, Curve3d curve2, Tol tol, bool checkBoundary)
        {
            LinearEnt3d line1 = curve1 as LinearEnt3d;
            LinearEnt3d line2 = curve2 as LinearEnt3d;
            if (line1 == null || line2 == null)
                return;
            Point3d point = Point3d.kOrigin;
            if (!line1.intersectWith(line2, ref point, tol))
                return;
            mPoints.Add(point);
            mParams1.Add(line1.paramOf(point));
            mParams2.Add(line2.paramOf(point));
        }

        public int numIntPoints()
        {
            return mPoints.Count;
        }

        public Point3d intPoint(int index)
        {
            return mPoints[index];
        }

        public double intParam1(int index)
        {
            return mParams1[index];
        }

        public double intParam2(int index)
        {
            return mParams2[index];
        }
    
        /// <summary>The intersections are worked out when the pair is given; nothing is left to do.</summary>
        public void doIntersection()
        {
        }
    }
}
