/*
 * Supplies the float geometry used by a kd-tree: a one-axis interval, an axis-aligned box that is
 * built from points, grown, split and ray-tested, an element pair sorted by its value, and a node
 * that holds split data, two children, its bounding box and a start/count slice. KdInterval3f is
 * the working type: boxes begin inverted, grow through ExpandBy, choose a side of a split plane
 * through the SplitRegion methods, and clip rays through IntersectRay.
 */
using System;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
	public struct KdInterval1f
	{
		public float lower, upper;
		public KdInterval1f (float l, float h)
		{
			lower=l;upper=h;
		}
	};
	
	public struct KdInterval3f
	{
		public float xl,xh;
		public float yl,yh;
		public float zl,zh;
		
		/// <summary>
		/// The flag is never read, so both true and false give the same result: each low bound
		/// starts at float.MaxValue and each high bound at float.MinValue. Because of this inverted
		/// start, the first ExpandBy takes the other box's bounds exactly.
		/// </summary>
		public KdInterval3f(bool empty)
		{
			xl=float.MaxValue;
			xh=float.MinValue;
			yl=float.MaxValue;
			yh=float.MinValue;
			zl=float.MaxValue;
			zh=float.MinValue;
		}
		
        public KdInterval3f(Autodesk.Catalyst.Components.Core.Math.Point3d p0,Autodesk.Catalyst.Components.Core.Math.Point3d p1)
		{
			xl=(float)Math.Min(p0.x,p1.x);
			xh=(float)Math.Max(p0.x,p1.x);
			yl=(float)Math.Min(p0.y,p1.y);
			yh=(float)Math.Max(p0.y,p1.y);
			zl=(float)Math.Min(p0.z,p1.z);
			zh=(float)Math.Max(p0.z,p1.z);			
		}
		/// <summary>
		/// For each axis, nested comparisons pick the smallest and largest of the three
		/// coordinates. When two values tie, the later point wins, which gives the same number.
		/// </summary>
		public KdInterval3f(Autodesk.Catalyst.Components.Core.Math.Point3d p0,Autodesk.Catalyst.Components.Core.Math.Point3d p1,Autodesk.Catalyst.Components.Core.Math.Point3d p2)
		{
			
			if (p0.x<p1.x)
			{
				if (p0.x<p2.x)
					xl=(float)p0.x;
				else
					xl=(float)p2.x;
			}else{
				if (p1.x<p2.x)
					xl=(float)p1.x;
				else
					xl=(float)p2.x;
			}
			
			if (p0.x>p1.x)
			{
				if (p0.x>p2.x)
					xh=(float)p0.x;
				else
					xh=(float)p2.x;
			}else{
				if (p1.x>p2.x)
					xh=(float)p1.x;
				else
					xh=(float)p2.x;
			}
			if (p0.y<p1.y)
			{
				if (p0.y<p2.y)
					yl=(float)p0.y;
				else
					yl=(float)p2.y;
			}else{
				if (p1.y<p2.y)
					yl=(float)p1.y;
				else
					yl=(float)p2.y;
			}

			if (p0.y>p1.y)
			{
				if (p0.y>p2.y)
					yh=(float)p0.y;
				else
					yh=(float)p2.y;
			}else{
				if (p1.y>p2.y)
					yh=(float)p1.y;
				else
					yh=(float)p2.y;
			}
			if (p0.z<p1.z)
			{
				if (p0.z<p2.z)
					zl=(float)p0.z;
				else
					zl=(float)p2.z;
			}else{
				if (p1.z<p2.z)
					zl=(float)p1.z;
				else
					zl=(float)p2.z;
			}

			if (p0.z>p1.z)
			{
				if (p0.z>p2.z)
					zh=(float)p0.z;
				else
					zh=(float)p2.z;
			}else{
				if (p1.z>p2.z)
					zh=(float)p1.z;
				else
					zh=(float)p2.z;
			}
		}
		/// <summary>
		/// Each bound moves outward only, so the box ends up covering both itself and iv.
		/// </summary>
		public void ExpandBy(KdInterval3f iv)
		{
			if (xl>iv.xl)xl=iv.xl;
			if (xh<iv.xh)xh=iv.xh;
			if (yl>iv.yl)yl=iv.yl;
			if (yh<iv.yh)yh=iv.yh;
			if (zl>iv.zl)zl=iv.zl;
			if (zh<iv.zh)zh=iv.zh;
		}
		
		/// <summary>
		/// Returns -1 if the box lies at or below s and 1 if it lies at or above s. A box that
		/// crosses s goes to the side holding more of its extent. For example, xl=0, xh=10, s=7: 3
		/// is less than 7, so the result is -1. An even split returns 1.
		/// </summary>
		public int SplitRegionX(float s)
		{
			if (xh<=s)return -1;
			if (xl>=s)return 1;
			if ((xh-s)<(s-xl))return -1;
			return 1;
		}
		
		public int SplitRegionY(float s)
		{
			if (yh<=s)return -1;
			if (yl>=s)return 1;
			if ((yh-s)<(s-yl))return -1;
			return 1;

		}
		public int SplitRegionZ(float s)
		{
			if (zh<=s)return -1;
			if (zl>=s)return 1;
			if ((zh-s)<(s-zl))return -1;
			return 1;
		}
		/// <summary>
		/// Slab test that fills the entry and exit parameters tL and tH. An axis with a zero
		/// direction component only checks the origin against that slab. The x slab
		/// is not checked for tL &gt; tH until after the y step.
		/// </summary>
		public bool IntersectRay(Autodesk.Catalyst.Components.Core.Math.Point3f org,Autodesk.Catalyst.Components.Core.Math.Vector3f dir,ref float tL,ref float tH)
		{
			float l=0,h=0;
			tL=float.MinValue;
			tH=float.MaxValue;
			// Without this check, a zero direction component would be divided by. A ray parallel
			// to a slab can only hit the box if its origin already lies inside that slab.
			if ((dir.x==0 && (org.x<xl || org.x>xh)) || (dir.y==0 && (org.y<yl || org.y>yh)) || (dir.z==0 && (org.z<zl || org.z>zh)))
				return false;
			if (dir.x!=0)
			{
				l=(xl-org.x)/dir.x;
				h=(xh-org.x)/dir.x;
				
				// With a negative direction component the far plane comes first, so l and h swap
				// roles.
				if (l<h)
				{
					if (l>tL)
						tL=l;
					if (h<tH)
						tH=h;
				}else{
					if (h>tL)
						tL=h;
					if (l<tH)
						tH=l;
				}	
			}
			
			if (dir.y!=0)
			{
				l=(yl-org.y)/dir.y;
				h=(yh-org.y)/dir.y;
				
				if (l<h)
				{
					if (l>tL)
						tL=l;
					if (h<tH)
						tH=h;
				}else{
					if (h>tL)
						tL=h;
					if (l<tH)
						tH=l;
				}	
			
				// If the entry point passes the exit point, the slab ranges do not overlap and the
				// ray misses the box.
				if (tL>tH)
					return false;
			}
			
			if (dir.z!=0)
			{
				l=(zl-org.z)/dir.z;
				h=(zh-org.z)/dir.z;
				
				if (l<h)
				{
					if (l>tL)
						tL=l;
					if (h<tH)
						tH=h;
				}else{
					if (h>tL)
						tL=h;
					if (l<tH)
						tH=l;
				}	
			
				if (tL>tH)
					return false;
			}
			
			// tL can be negative, or stay float.MinValue, when the origin is inside the box.
			// Callers must clamp it themselves.
			return true;
		}
	};	
	
	
	public struct KdElement
	{
		internal Int32 k;//the kth bucket
		internal Int32 v;//the value
		public KdElement(Int32 _k,Int32 _v)
		{
			k=_k;
			v=_v;
		}
	}
	
	/// <summary>
	/// Compares by v alone and ignores k. Two elements with equal v compare as 0, so this comparer
	/// does not set their order.
	/// </summary>
	public class KdElementComparer:System.Collections.Generic.IComparer<KdElement>
	{
		public Int32 Compare( KdElement x, KdElement y  )
		{
			if (x.v<y.v)
				{
					return -1;
				}
				else if (x.v>y.v)
				{
					return 1;
				}
				else
				{
					return 0;
				}		
		}
	}
	
	public class KdTreeNode
	{
		public SplitAxis mSplitAxis;
		public float mSplitMinH;
		public float mSplitMaxL;
		
		public KdTreeNode mBelowNode;
		public KdTreeNode mAboveNode;
		
		public KdInterval3f mRange;
		/// <summary>
		/// Both fields start at -1 until a slice of elements is assigned to the node.
		/// </summary>
		public int mStart=-1;
		public int mCount=-1;
	}
}
