using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
	public partial class FIAssemblyUtil
	{
		/// <summary>
		/// The box around the bodies of the instance's component, in the space the transform
		/// carries the component to; empty when the component has no body.
		/// </summary>
		private static BoundBlock3d GetInstanceBounds(ComponentInstance instance, Matrix3d toSpace)
		{
			BoundBlock3d block = new BoundBlock3d();
			ComponentDefinition definition = instance == null ? null : instance.Child;
			if (definition == null || definition.Bodies == null)
			{
				return block;
			}
			foreach (Body body in definition.Bodies)
			{
				block.orthoExtend(body.GetOrthoBoundingBlock(toSpace));
			}
			return block;
		}

		/// <summary>
		/// The centre of the box around the instance's bodies, in the instance's component space;
		/// the origin when it has no body.
		/// </summary>
		public static Point3d GetCentroid(ComponentInstance instance)
		{
			BoundBlock3d block = GetInstanceBounds(instance, Matrix3d.Identity);
			if (block.isEmpty())
			{
				return Point3d.kOrigin;
			}
			Point3d min = Point3d.kOrigin;
			Point3d max = Point3d.kOrigin;
			block.getMinMaxPoints(ref min, ref max);
			return min + (max - min) * 0.5;
		}

		/// <summary>
		/// Whether the boxes around the two instances' bodies, each carried to the assembly by its
		/// transform and grown by the margin on every side, overlap. An instance without bodies
		/// overlaps nothing.
		/// </summary>
		public static bool DoBoundingBoxesIntersect(ComponentInstance instance1, ComponentInstance instance2, Matrix3d transform1, Matrix3d transform2, double margin)
		{
			BoundBlock3d block1 = GetInstanceBounds(instance1, transform1);
			BoundBlock3d block2 = GetInstanceBounds(instance2, transform2);
			if (block1.isEmpty() || block2.isEmpty())
			{
				return false;
			}
			Point3d min1 = Point3d.kOrigin, max1 = Point3d.kOrigin, min2 = Point3d.kOrigin, max2 = Point3d.kOrigin;
			block1.getMinMaxPoints(ref min1, ref max1);
			block2.getMinMaxPoints(ref min2, ref max2);
			return min1.x - margin <= max2.x + margin && min2.x - margin <= max1.x + margin
				&& min1.y - margin <= max2.y + margin && min2.y - margin <= max1.y + margin
				&& min1.z - margin <= max2.z + margin && min2.z - margin <= max1.z + margin;
		}
	}
}
