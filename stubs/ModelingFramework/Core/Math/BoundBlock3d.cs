// Stand-in for the modelling framework's math library: a box given by a corner and its three edge vectors.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class BoundBlock3d
    {
        public Point3d basePoint;
        public Vector3d direction1;
        public Vector3d direction2;
        public Vector3d direction3;

        private bool mEmpty;

        /// <summary>An empty block, which the first extension sets.</summary>
        public BoundBlock3d()
        {
            mEmpty = true;
        }

        /// <summary>Grows the block, taken axis-aligned, to hold the point.</summary>
        public void orthoExtend(Point3d point)
        {
            Point3d min = point, max = point;
            if (!mEmpty)
            {
                getMinMaxPoints(ref min, ref max);
                min = new Point3d(System.Math.Min(min.x, point.x), System.Math.Min(min.y, point.y), System.Math.Min(min.z, point.z));
                max = new Point3d(System.Math.Max(max.x, point.x), System.Math.Max(max.y, point.y), System.Math.Max(max.z, point.z));
            }
            mEmpty = false;
            basePoint = min;
            direction1 = new Vector3d(max.x - min.x, 0, 0);
            direction2 = new Vector3d(0, max.y - min.y, 0);
            direction3 = new Vector3d(0, 0, max.z - min.z);
        }

        /// <summary>Grows the block, taken axis-aligned, to hold the other block (an empty one adds nothing).</summary>
        public void orthoExtend(BoundBlock3d block)
        {
            if (block == null || block.mEmpty)
                return;
            Point3d min = block.basePoint, max = block.basePoint;
            block.getMinMaxPoints(ref min, ref max);
            orthoExtend(min);
            orthoExtend(max);
        }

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
    
        /// <summary>The axis-aligned block between the two corners.</summary>
        public BoundBlock3d(Point3d min, Point3d max)
            : this()
        {
            orthoExtend(min);
            orthoExtend(max);
        }

        /// <summary>Whether the block holds nothing yet.</summary>
        public bool isEmpty()
        {
            return mEmpty;
        }

        /// <summary>Grows the block to hold the other block.</summary>
        public void extend(BoundBlock3d block)
        {
            orthoExtend(block);
        }

        /// <summary>A copy of the block.</summary>
        public BoundBlock3d(BoundBlock3d block)
        {
            basePoint = block.basePoint;
            direction1 = block.direction1;
            direction2 = block.direction2;
            direction3 = block.direction3;
            mEmpty = block.mEmpty;
        }
}
}
