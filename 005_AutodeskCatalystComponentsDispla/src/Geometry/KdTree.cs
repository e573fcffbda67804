/*
 * Builds a k-d tree over axis-aligned boxes of mesh triangles and walks it with a ray to pick
 * triangles. TriMeshSpaceIndex first fills the static gIntervals table with one box per primitive.
 * Construct then creates one element per primitive, and ConstructTreeNode recursively splits each
 * element range at the midpoint of its widest axis. SortElements partitions the elements in place,
 * so every node owns a contiguous slice of mElements. RaySearch descends from mRoot and calls
 * SearchNodeContents at leaves, which the subclass overrides to test the actual triangles. Meshes
 * with fewer than 50 primitives get no tree and are tested triangle by triangle instead.
 */
using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
   /// <summary>
   /// Axis-aligned box stored as a low and a high float bound for each axis.
   /// </summary>
   public struct KdInterval3f
   {
      public float xl;
      public float yl;
      public float zl;
      public float xh;
      public float yh;
      public float zh;

      /// <summary>
      /// The flag picks between two start states. With true, only y starts inverted (low at the
      /// maximum float); x and z start at the lowest float on both ends.
      /// </summary>
      public KdInterval3f(bool evenIfEqual)
      {
         float maxValue = 3.402823E+38f;
         // The negated float maximum, roughly -3.4e38.
         float minusMaxValue = -3.402823E+38f;
         if (evenIfEqual)
         {
            this.xl = minusMaxValue;
            this.xh = minusMaxValue;
            this.yl = maxValue;
            this.yh = maxValue;
            this.zl = minusMaxValue;
            this.zh = minusMaxValue;
         }
         else
         {
            // With false, every low bound starts at the float maximum and every high bound at its
            // negation. The first box merged in by min/max comparisons therefore replaces every
            // bound.
            this.xl = maxValue;
            this.xh = minusMaxValue;
            this.yl = maxValue;
            this.yh = minusMaxValue;
            this.zl = maxValue;
            this.zh = minusMaxValue;
         }
      }

      /// <summary>
      /// Computes the box of a triangle. For each axis, the first two points fix the low and high
      /// bounds, then the third point widens whichever end it falls outside. Example on x with
      /// p1=2, p2=5, p3=1: first xl=2 and xh=5; then 2&lt;1 is false and xl=2&gt;1, so xl becomes
      /// 1, giving [1,5]. Coordinates are narrowed to float before comparing.
      /// </summary>
      public KdInterval3f(Point3d p1, Point3d p2, Point3d p3)
      {
         float x = (float)p1.x;
         float y = (float)p1.y;
         float z = (float)p1.z;
         if (x < (float)p2.x)
         {
            this.xl = x;
            this.xh = (float)p2.x;
         }
         else
         {
            this.xl = (float)p2.x;
            this.xh = x;
         }

         // p3 is above p1 here. If p2 is also below p3, then p3 is the new high; otherwise p3 sits
         // between, so xl keeps its value.
         if (x < (float)p3.x)
         {
            if ((float)p2.x < (float)p3.x)
            {
               this.xh = (float)p3.x;
            }
            else
            {
               this.xl = System.Math.Min(this.xl, (float)p3.x);
            }
         }
         else if (this.xl > (float)p3.x)
         {
            this.xl = (float)p3.x;
         }
         else if (this.xh < (float)p3.x)
         {
            this.xh = (float)p3.x;
         }

         if (y < (float)p2.y)
         {
            this.yl = y;
            this.yh = (float)p2.y;
         }
         else
         {
            this.yl = (float)p2.y;
            this.yh = y;
         }

         if (y < (float)p3.y)
         {
            if ((float)p2.y < (float)p3.y)
            {
               this.yh = (float)p3.y;
            }
            else
            {
               this.yl = System.Math.Min(this.yl, (float)p3.y);
            }
         }
         else if (this.yl > (float)p3.y)
         {
            this.yl = (float)p3.y;
         }
         else if (this.yh < (float)p3.y)
         {
            this.yh = (float)p3.y;
         }

         if (z < (float)p2.z)
         {
            this.zl = z;
            this.zh = (float)p2.z;
         }
         else
         {
            this.zl = (float)p2.z;
            this.zh = z;
         }

         if (z < (float)p3.z)
         {
            if ((float)p2.z < (float)p3.z)
            {
               this.zh = (float)p3.z;
            }
            else
            {
               this.zl = System.Math.Min(this.zl, (float)p3.z);
            }
         }
         else if (this.zl > (float)p3.z)
         {
            this.zl = (float)p3.z;
         }
         else if (this.zh < (float)p3.z)
         {
            this.zh = (float)p3.z;
         }
      }

      /// <summary>
      /// Slab test. On each axis, the ray parameters where the ray enters and leaves the box's slab
      /// narrow a running [entry, exit] window, and an empty window at any axis means a miss. A
      /// zero direction component crosses no slab, so the origin must already lie between that
      /// axis's bounds. Example: origin x=0, direction x=2 and box x in [4,6] give entry 2 and exit
      /// 3. min and max are written only on a hit.
      /// </summary>
      public bool IntersectRay(Point3f o, Vector3f d, ref float min, ref float max)
      {
         float entry = -3.402823E+38f, exit = 3.402823E+38f;
         if (d.x == 0f)
         {
            if (this.xl > o.x || o.x > this.xh)
            {
               return false;
            }
         }
         else if (d.x > 0f)
         {
            float slabEntry = (this.xl - o.x) / d.x;
            float slabExit = (this.xh - o.x) / d.x;
            if (slabEntry > entry)
            {
               entry = slabEntry;
            }

            if (slabExit < exit)
            {
               exit = slabExit;
            }
         }
         else
         {
            // With a negative direction the ray meets the high bound first, so xl and xh swap
            // roles.
            float slabEntry = (this.xh - o.x) / d.x;
            float slabExit = (this.xl - o.x) / d.x;
            if (slabEntry > entry)
            {
               entry = slabEntry;
            }

            if (slabExit < exit)
            {
               exit = slabExit;
            }
         }

         if (exit < entry)
         {
            return false;
         }
         if (d.y == 0f)
         {
            if (this.yl > o.y || o.y > this.yh)
            {
               return false;
            }
         }
         else if (d.y > 0f)
         {
            float slabEntry = (this.yl - o.y) / d.y;
            float slabExit = (this.yh - o.y) / d.y;
            if (slabEntry > entry)
            {
               entry = slabEntry;
            }

            if (slabExit < exit)
            {
               exit = slabExit;
            }
         }
         else
         {
            float slabEntry = (this.yh - o.y) / d.y;
            float slabExit = (this.yl - o.y) / d.y;
            if (slabEntry > entry)
            {
               entry = slabEntry;
            }

            if (slabExit < exit)
            {
               exit = slabExit;
            }
         }

         if (exit < entry)
         {
            return false;
         }
         if (d.z == 0f)
         {
            if (this.zl > o.z || o.z > this.zh)
            {
               return false;
            }
         }
         else if (d.z > 0f)
         {
            float slabEntry = (this.zl - o.z) / d.z;
            float slabExit = (this.zh - o.z) / d.z;
            if (slabEntry > entry)
            {
               entry = slabEntry;
            }

            if (slabExit < exit)
            {
               exit = slabExit;
            }
         }
         else
         {
            float slabEntry = (this.zh - o.z) / d.z;
            float slabExit = (this.zl - o.z) / d.z;
            if (slabEntry > entry)
            {
               entry = slabEntry;
            }

            if (slabExit < exit)
            {
               exit = slabExit;
            }
         }

         if (exit < entry)
         {
            return false;
         }
         min = entry;
         max = exit;
         return true;
      }

      /// <summary>
      /// Classifies the box against a split plane: -1 when it lies entirely at or below the plane,
      /// 1 when entirely at or above it, 0 when it straddles. A box [2,4] gives -1 for split 4 and
      /// 0 for split 3. A flat box [4,4] with split 4 gives -1, because the first test wins.
      /// </summary>
      public int SplitRegionX(float split)
      {
         if (this.xh <= split)
         {
            return -1;
         }
         if (this.xl >= split)
         {
            return 1;
         }
         return 0;
      }

      public int SplitRegionY(float split)
      {
         if (this.yh <= split)
         {
            return -1;
         }
         if (this.yl >= split)
         {
            return 1;
         }
         return 0;
      }

      public int SplitRegionZ(float split)
      {
         if (this.zh <= split)
         {
            return -1;
         }
         if (this.zl >= split)
         {
            return 1;
         }
         return 0;
      }
   }

   /// <summary>
   /// Ray-parameter window carried through one search; SearchNode stops descending once lower
   /// exceeds upper.
   /// </summary>
   public class KdInterval1f
   {
      public float lower;
      public float upper;

      public KdInterval1f(float lower, float upper)
      {
         this.lower = lower;
         this.upper = upper;
      }
   }

   /// <summary>
   /// none marks a node whose elements could not be split; the search treats such a node as a leaf.
   /// </summary>
   internal enum SplitAxis
    {
        x,
        y,
        z,
        none
    }

    /// <summary>
    /// k is a primitive index into gIntervals and into the mesh. v holds that primitive's -1, 0 or
    /// 1 side for the split currently being built.
    /// </summary>
    internal struct KdElement
    {
        public int k;
        public int v;
    }

   /// <summary>
   /// mStart and mCount select the node's slice of mElements, and mRange bounds every box in that
   /// slice. mSplitMaxL and mSplitMinH are the below child's high bound and the above child's low
   /// bound on the split axis. These can overlap, because a straddling box goes wholly to one side.
   /// </summary>
   public class KdTreeNode : System.IDisposable
   {
      internal KdInterval3f mRange;
      internal SplitAxis mSplitAxis;
      internal float mSplitMaxL;
      internal float mSplitMinH;
      internal KdTreeNode mAboveNode;
      internal KdTreeNode mBelowNode;
      internal int mStart;
      internal int mCount;

      /// <summary>
      /// Only drops the child references so the subtree can be collected.
      /// </summary>
      public void Dispose()
      {
         this.mAboveNode = null;
         this.mBelowNode = null;
      }
   }

   public class KdTree
   {
      internal KdElement[] mElements;
      internal KdTreeNode mRoot;
      /// <summary>
      /// Static, so every tree shares one table; it is read only during construction. Node ranges
      /// are copied out of it, so searches do not read it afterwards.
      /// </summary>
      internal static KdInterval3f[] gIntervals;
      private int mTreeSearches = 0;
      private int mSearchHits = 0;
      private int mNodeSearches = 0;
      private int mLeafSearches = 0;
      /// <summary>
      /// Expects gIntervals to hold boxes for primitives 0 through primCount-1. Element i starts
      /// out referring to primitive i, then one tree is built over all of them.
      /// </summary>
      internal void Construct(int primCount)
      {
         System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
         sw.Start();
         //alloc the elements that fully reference the model
         mElements = new KdElement[primCount];
         for (int i = 0; i < primCount; i++)
         {
            mElements[i].k = i;
            mElements[i].v = 0;
         }

         sw.Stop();
         System.Diagnostics.Stopwatch sw2 = new System.Diagnostics.Stopwatch();
         sw2.Start();
         //now construct the tree from the init tree node
         mRoot = ConstructTreeNode(0, primCount);
         sw2.Stop();

      }

      /// <summary>
      /// Builds the node for mElements[il .. il+count). First its range is computed as the union of
      /// the member boxes. Then, for 23 or more elements, the node is split at the midpoint of its
      /// widest axis.
      /// </summary>
      unsafe KdTreeNode ConstructTreeNode(int il, int count)
      {

         //alloc a new leaf
         KdTreeNode node = new KdTreeNode();
         node.mStart = il;
         node.mCount = count;

         //find new bounds
         KdInterval3f bounds = new KdInterval3f(false);
         // Both arrays are pinned so the loop can walk the elements by pointer; pi points at the
         // box of each element's primitive k.
         fixed (KdInterval3f* pIntervals = &gIntervals[0])
         {
            fixed (KdElement* pElements = &(mElements[il]))
            {
               KdElement* pe = pElements;
               int c = count;
               while (c-- > 0)
               {
                  KdInterval3f* pi = pIntervals + (*pe++).k;
                  if (bounds.xl > pi->xl)
                  {
                     bounds.xl = pi->xl;
                  }

                  if (bounds.xh < pi->xh)
                  {
                     bounds.xh = pi->xh;
                  }

                  if (bounds.yl > pi->yl)
                  {
                     bounds.yl = pi->yl;
                  }

                  if (bounds.yh < pi->yh)
                  {
                     bounds.yh = pi->yh;
                  }

                  if (bounds.zl > pi->zl)
                  {
                     bounds.zl = pi->zl;
                  }

                  if (bounds.zh < pi->zh)
                  {
                     bounds.zh = pi->zh;
                  }
               }
            }
         }
         node.mRange = bounds;

         //if count is small enough, don't build further
         if (count < 23)
         {
            // Nodes with fewer than 23 elements get no children and keep their whole slice.
            return node;
         }

         //select split plane;
         float xRange = node.mRange.xh - node.mRange.xl;
         float yRange = node.mRange.yh - node.mRange.yl;
         float zRange = node.mRange.zh - node.mRange.zl;

         if (xRange > yRange)
         {
            if (xRange > zRange)
            {
               //split on x
               float split = node.mRange.xl + xRange * 0.5f;
               for (int i = il; i < il + count; i++)
               {
                  node.mSplitAxis = SplitAxis.x;
                  mElements[i].v = gIntervals[mElements[i].k].SplitRegionX(split);
               }
            }
            else
            {
               //split on z
               float split = node.mRange.zl + zRange * 0.5f;
               for (int i = il; i < il + count; i++)
               {
                  node.mSplitAxis = SplitAxis.z;
                  mElements[i].v = gIntervals[mElements[i].k].SplitRegionZ(split);
               }
            }
         }
         else if (yRange > zRange)
         {
            //split on y
            float split = node.mRange.yl + yRange * 0.5f;
            for (int i = il; i < il + count; i++)
            {
               node.mSplitAxis = SplitAxis.y;
               mElements[i].v = gIntervals[mElements[i].k].SplitRegionY(split);
            }
         }
         else
         {
            //split on z
            float split = node.mRange.zl + zRange * 0.5f;
            for (int i = il; i < il + count; i++)
            {
               node.mSplitAxis = SplitAxis.z;
               mElements[i].v = gIntervals[mElements[i].k].SplitRegionZ(split);
            }
         }

         //now sort the elements based on the split that we found
         int iH = il + count;
         int iM = il;
         int sortCount;
         // After the partition, elements from il up to sortCount go to the below child and the
         // rest go to the above child.
         SortElements(il, count, out sortCount);
         int countBelow = sortCount - iM;
         int countAbove = iH - sortCount;

         // If every element lands on one side, the split gains nothing; marking none keeps this
         // node as a leaf over its whole slice and ends the recursion here.
         if (countBelow == 0)
         {
            //we have failed to split group into 2, abort please
            node.mSplitAxis = SplitAxis.none;
            return node;
         }

         if (countAbove == 0)
         {
            //we have failed to split group into 2, abort please
            node.mSplitAxis = SplitAxis.none;
            return node;
         }

         //construct child nodes
         node.mBelowNode = ConstructTreeNode(iM, countBelow);
         node.mAboveNode = ConstructTreeNode(sortCount, countAbove);
         // Records where the children's boxes actually end and begin on the split axis;
         // SearchSplitNode uses these when a ray runs parallel to the split plane.
         switch (node.mSplitAxis)
         {
            case SplitAxis.x:
               node.mSplitMaxL = node.mBelowNode.mRange.xh;
               node.mSplitMinH = node.mAboveNode.mRange.xl;
               break;
            case SplitAxis.y:
               node.mSplitMaxL = node.mBelowNode.mRange.yh;
               node.mSplitMinH = node.mAboveNode.mRange.yl;
               break;
            case SplitAxis.z:
               node.mSplitMaxL = node.mBelowNode.mRange.zh;
               node.mSplitMinH = node.mAboveNode.mRange.zl;
               break;
         }

         return node;
      }

      /// <summary>
      /// Partitions mElements[il .. il+count) in place. Elements marked 1 move to the high end and
      /// elements marked -1 to the low end, while straddling 0 elements can end up on either side.
      /// Returns the first index of the high part. Example with il=0 and v = -1, 1, -1, 1: one swap
      /// gives -1, -1, 1, 1, and the result is 2.
      /// </summary>
      private void SortElements(int il, int count, out int outICount)
      {
         int iL = il;
         int iH = iL + count - 1;

         while (iH > iL)
         {
            //if high guy belongs up there
            if (mElements[iH].v == 1)
            {
               iH--;
            }
            //else if low guy belongs down here
            else if (mElements[iL].v == -1)
            {
               iL++;
            }
            //else swap high and low guys
            else
            {
               if (iH == iL)
               {
                  break;
               }

               KdElement vectorSwap = mElements[iH];
               mElements[iH] = mElements[iL];
               mElements[iL] = vectorSwap;
               iH--;
               iL++;
            }
         }

         // When the scan ends on an element marked -1, that element belongs to the low part, so
         // the boundary moves past it.
         if (mElements[iH].v == -1)
         {
            iH++;
         }

         outICount = iH;
      }

      /// <summary>
      /// Converts the ray's origin and direction to float and searches from the root with an
      /// unbounded window. A hit is counted when the window's upper end has been lowered below
      /// float.MaxValue. mRoot must exist, which PickTriangleMesh checks before calling.
      /// </summary>
      internal void RaySearch(PickContext context)
      {
         mTreeSearches++;
         Point3d pos = context.LocalRay.pointOnLine;
         Point3f org = new Point3f((float)pos.x, (float)pos.y, (float)pos.z);
         Vector3d d = context.LocalRay.direction;
         Vector3f dir = new Vector3f((float)d.x, (float)d.y, (float)d.z);
         KdInterval1f iv = new KdInterval1f(float.MinValue, float.MaxValue);
         SearchNode(mRoot, org, dir, ref iv, context);

         if (iv.upper < float.MaxValue)
         {
            mSearchHits++;
         }
      }

      /// <summary>
      /// Returns early when the window is empty or when the node's entry parameter lies beyond the
      /// window's upper end. Otherwise a leaf tests its contents and a split node recurses into its
      /// children.
      /// </summary>
      internal void SearchNode(KdTreeNode node, Point3f org, Vector3f dir, ref KdInterval1f iv, PickContext context)
      {
         //if we are done, bail early
         if (iv.lower > iv.upper)
         {
            return;
         }
         mNodeSearches++;

         //if node misses ray, bail out
         float nodeMin = float.MinValue, nodeMax = float.MaxValue;
         // IntersectRay writes nodeMin and nodeMax only when it reports a hit; otherwise they keep
         // their starting values.
         node.mRange.IntersectRay(org, dir, ref nodeMin, ref nodeMax);
         if (nodeMax < nodeMin)
         {
            return;
         }

         if (iv.upper < nodeMin)
         {
            return;
         }
         switch (node.mSplitAxis)
         {
            case SplitAxis.none: //leaf node
               SearchNodeContents(node, org, dir, ref iv, context);
               return;
            case SplitAxis.x: //search a split node on x
               SearchSplitNode(node, org, dir, ref iv, org.x, dir.x, context);
               return;
            case SplitAxis.y: //search a split node on y
               SearchSplitNode(node, org, dir, ref iv, org.y, dir.y, context);
               return;
            case SplitAxis.z: //search a split node on z
               SearchSplitNode(node, org, dir, ref iv, org.z, dir.z, context);
               return;
            default:
               return;
         }

      }

      /// <summary>
      /// _o and _d are the origin and direction components on the node's split axis. With a nonzero
      /// component, the child the ray reaches first is searched first; a ray moving toward lower
      /// values starts with the above child. With a zero component the ray keeps coordinate _o, so
      /// a child is searched only when _o falls within its extent. Both children are searched when
      /// _o lies where they overlap.
      /// </summary>
      internal void SearchSplitNode(KdTreeNode node, Point3f org, Vector3f dir, ref KdInterval1f iv, float _o, float _d, PickContext context)
      {
         if (_d != 0f)
         {
            if (_d < 0f)
            {
               SearchNode(node.mAboveNode, org, dir, ref iv, context);

               SearchNode(node.mBelowNode, org, dir, ref iv, context);
               return;
            }
            else
            {
               SearchNode(node.mBelowNode, org, dir, ref iv, context);

               SearchNode(node.mAboveNode, org, dir, ref iv, context);
               return;
            }
         }
         else
         {
            if (_o <= node.mSplitMaxL)
            {
               SearchNode(node.mBelowNode, org, dir, ref iv, context);
            }

            if (_o >= node.mSplitMinH)
            {
               SearchNode(node.mAboveNode, org, dir, ref iv, context);
            }
            return;
         }
      }

      /// <summary>
      /// This base version only counts the elements reached; TriMeshSpaceIndex overrides it to test
      /// the actual triangles.
      /// </summary>
      internal virtual void SearchNodeContents(KdTreeNode node, Point3f org, Vector3f dir, ref KdInterval1f iv, PickContext context)
      {
         this.mLeafSearches += node.mCount;
      }

   }

    /// <summary>
    /// K-d tree over the triangles of one triangle mesh; hits are recorded against mGeometry.
    /// </summary>
    internal class TriMeshSpaceIndex : KdTree
    {
        /// <summary>
        /// Below this many primitives no tree is built and mRoot stays null, so PickTriangleMesh
        /// tests every triangle instead.
        /// </summary>
        internal const int MinimumTriangleCount = 50;
        private ITriangleMesh mTriangleMesh;
        private Geometry mGeometry;
        internal TriMeshSpaceIndex(Geometry geometry, ITriangleMesh triangleMesh)
        {
            mGeometry = geometry;
            mTriangleMesh = triangleMesh;
            int cnt = triangleMesh.PrimitiveCount;
            if (cnt < TriMeshSpaceIndex.MinimumTriangleCount)
            {
                return;
            }
            // The shared table only grows. A smaller mesh reuses the larger array and writes only
            // its first cnt entries, which Construct then reads.
            if (
               TriMeshSpaceIndex.gIntervals == null ||
               TriMeshSpaceIndex.gIntervals.Length < cnt)
            {
                TriMeshSpaceIndex.gIntervals = new KdInterval3f[cnt];
            }

            //Populate the gIntervals Lookup index
            if (triangleMesh.Format != TriangleFormat.Indexed)
            {
                try
                {
                    // The buffer is mapped for the vertex reads and unmapped in finally, even if a
                    // read throws.
                    mTriangleMesh.MapVertexBuffer();
                    Point3d p1, p2, p3;
                    switch (triangleMesh.Format)
                    {
                        // Triangle i uses vertices 3i, 3i+1 and 3i+2; for example, i=2 reads
                        // vertices 6, 7 and 8.
                        case TriangleFormat.Triangles:
                            for (int i = 0; i < cnt; i++)
                            {
                                p1 = (Point3d)mTriangleMesh.GetVertex(i * 3);
                                p2 = (Point3d)mTriangleMesh.GetVertex((i * 3 + 1));
                                p3 = (Point3d)mTriangleMesh.GetVertex((i * 3 + 2));
                                TriMeshSpaceIndex.gIntervals[i] = new KdInterval3f(p1, p2, p3);
                            }
                            break;
                        // Strip triangle i uses vertices i, i+1 and i+2, so neighbouring triangles
                        // share two vertices.
                        case TriangleFormat.Strips:
                            for (int i = 0; i < cnt; i++)
                            {
                                p1 = (Point3d)mTriangleMesh.GetVertex(i);
                                p2 = (Point3d)mTriangleMesh.GetVertex((i + 1));
                                p3 = (Point3d)mTriangleMesh.GetVertex((i + 2));
                                TriMeshSpaceIndex.gIntervals[i] = new KdInterval3f(p1, p2, p3);
                            }
                            break;
                        // Fan triangle i uses vertex 0 with vertices i+1 and i+2, because p2 takes
                        // the previous p3: i=0 gives 0,1,2 and i=1 gives 0,2,3.
                        case TriangleFormat.Fans:
                            p1 = (Point3d)mTriangleMesh.GetVertex(0);
                            p2 = (Point3d)mTriangleMesh.GetVertex(1);
                            for (int i = 0; i < cnt; i++)
                            {
                                p3 = (Point3d)mTriangleMesh.GetVertex((i + 2));
                                TriMeshSpaceIndex.gIntervals[i] = new KdInterval3f(p1, p2, p3);
                                p2 = p3;
                            }
                            break;
                    }
                }
                finally
                {
                    mTriangleMesh.UnMapVertexBuffer();
                }
            }

            //Construct the space index
            this.Construct(cnt);
        }

        /// <summary>
        /// Leaf test. For each element in the node's slice, it rebuilds the vertex indices from
        /// primitive index k with the same per-format rules used for the boxes, and passes the
        /// triangle to PickTriangle. For fans, k=1 gives vertices 0, 2 and 3, the same triangle the
        /// constructor boxed.
        /// </summary>
        internal override void SearchNodeContents(KdTreeNode node, Point3f org, Vector3f dir, ref KdInterval1f iv, PickContext context)
        {
            if (node.mCount <= 0 || mTriangleMesh.Format == TriangleFormat.Indexed)
            {
                return;
            }
            try
            {
                // Mapped once for the whole slice and unmapped in finally, even if a read throws.
                mTriangleMesh.MapVertexBuffer();
                int il = node.mStart;
                int c = node.mCount;
                Point3d p1, p2, p3;
                while (c > 0) //for all the primitives
                {
                    int k = this.mElements[il].k;
                    switch (this.mTriangleMesh.Format)
                    {
                        case TriangleFormat.Triangles:
                            p1 = (Point3d)mTriangleMesh.GetVertex(k * 3);
                            p2 = (Point3d)mTriangleMesh.GetVertex(k * 3 + 1);
                            p3 = (Point3d)mTriangleMesh.GetVertex(k * 3 + 2);
                            PickTriangle(context, p1, p2, p3, k);
                            break;
                        case TriangleFormat.Strips:
                            p1 = (Point3d)mTriangleMesh.GetVertex(k);
                            p2 = (Point3d)mTriangleMesh.GetVertex(k + 1);
                            p3 = (Point3d)mTriangleMesh.GetVertex(k + 2);
                            PickTriangle(context, p1, p2, p3, k);
                            break;
                        case TriangleFormat.Fans:
                            p1 = (Point3d)mTriangleMesh.GetVertex(0);
                            p2 = (Point3d)mTriangleMesh.GetVertex(k + 1);
                            p3 = (Point3d)mTriangleMesh.GetVertex(k + 2);
                            PickTriangle(context, p1, p2, p3, k);
                            break;
                    }
                    il++;
                    c--;
                }
            }
            finally
            {
                mTriangleMesh.UnMapVertexBuffer();
            }
        }

        /// <summary>
        /// PierceTriangle tests the ray against the triangle with the default equal-root tolerance
        /// and returns the ray parameter in value. The normal is the unnormalized edge cross
        /// product, so its direction follows the vertex order: p0=(0,0,0), p1=(1,0,0), p2=(0,1,0)
        /// give (0,0,1). Every pierced triangle adds a PickItem, not only the nearest one.
        /// </summary>
        internal void PickTriangle(PickContext context, Point3d p0, Point3d p1, Point3d p2, int iPrimitive)
        {
            if (context == null)
            {
                throw new ArgumentNullException();
            }

            double value = 0.0;
            if (GeomUtility.PierceTriangle(context.LocalRay.pointOnLine, context.LocalRay.direction, p0, p1, p2, Tol.defaultTol.equalRoot, out value))
            {
                Point3d pt = context.LocalRay.evalPoint(value);
                Vector3d normal = (p1 - p0).crossProduct(p2 - p0);
                PickItem item = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), mGeometry, pt, context.WorldTransform * pt, normal, context.WorldTransform * normal, value);
                context.Result.Add(item);
            }
        }

        /// <summary>
        /// Tests every primitive directly, using the same per-format vertex rules, when no tree was
        /// built.
        /// </summary>
        private void PickTriangleMeshOrg(PickContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException();
            }
            // Indexed meshes and meshes with no primitives produce no hits here.
            if (mTriangleMesh.Format == TriangleFormat.Indexed || mTriangleMesh.PrimitiveCount <= 0)
            {
                return;
            }
            try
            {
                mTriangleMesh.MapVertexBuffer();
                Point3d p1, p2, p3;
                switch (mTriangleMesh.Format)
                {
                    case TriangleFormat.Triangles:
                        for (int i = 0; i < mTriangleMesh.PrimitiveCount; i++)
                        {
                            p1 = (Point3d)mTriangleMesh.GetVertex(i * 3);
                            p2 = (Point3d)mTriangleMesh.GetVertex(i * 3 + 1);
                            p3 = (Point3d)mTriangleMesh.GetVertex(i * 3 + 2);
                            PickTriangle(context, p1, p2, p3, i);
                        }
                        break;
                    case TriangleFormat.Strips:
                        for (int i = 0; i < mTriangleMesh.PrimitiveCount; i++)
                        {
                            p1 = (Point3d)mTriangleMesh.GetVertex(i);
                            p2 = (Point3d)mTriangleMesh.GetVertex(i + 1);
                            p3 = (Point3d)mTriangleMesh.GetVertex(i + 2);
                            PickTriangle(context, p1, p2, p3, i);
                        }
                        break;
                    case TriangleFormat.Fans:
                        p1 = (Point3d)mTriangleMesh.GetVertex(0);
                        p2 = (Point3d)mTriangleMesh.GetVertex(1);
                        for (int i = 0; i < mTriangleMesh.PrimitiveCount; i++)
                        {
                            p3 = (Point3d)mTriangleMesh.GetVertex(i + 2);
                            PickTriangle(context, p1, p2, p3, i);
                            p2 = p3;
                        }
                        break;
                }
            }
            finally
            {
                mTriangleMesh.UnMapVertexBuffer();
            }
        }

        /// <summary>
        /// Uses brute force when the constructor skipped building the tree, otherwise the k-d tree
        /// search. PickTriangleMeshOrg does its own null check on context.
        /// </summary>
        internal void PickTriangleMesh(PickContext context)
        {
            if (this.mRoot == null)
            {
                this.PickTriangleMeshOrg(context);
                return;
            }
            if (context == null)
            {
                throw new ArgumentNullException();
            }
            this.RaySearch(context);
        }

    }
}
