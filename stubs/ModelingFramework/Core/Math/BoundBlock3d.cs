// Stand-in for the modelling framework's math library: a box given by a corner and its three edge vectors.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class BoundBlock3d
    {
        public Point3d basePoint;
        public Vector3d direction1;
        public Vector3d direction2;
        public Vector3d direction3;

        public BoundBlock3d(Point3d basePoint, Vector3d direction1, Vector3d direction2, Vector3d direction3)
        {
            this.basePoint = basePoint;
            this.direction1 = direction1;
            this.direction2 = direction2;
            this.direction3 = direction3;
        }
    

        /// <summary>The corners with the smallest and largest coordinates of the block.</summary>
        public void getMinMaxPoints(ref Point3d min, ref Point3d max)
        {
            min = basePoint;
            max = basePoint;
            foreach (Vector3d d in new[] { direction1, direction2, direction3 })
            {
                min = new Point3d(min.x + System.Math.Min(0, d.x), min.y + System.Math.Min(0, d.y), min.z + System.Math.Min(0, d.z));
                max = new Point3d(max.x + System.Math.Max(0, d.x), max.y + System.Math.Max(0, d.y), max.z + System.Math.Max(0, d.z));
            }
        }
    }
}
