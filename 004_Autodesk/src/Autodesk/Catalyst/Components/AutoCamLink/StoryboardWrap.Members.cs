using System;

using CoreMath = Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public partial class ArrayFloat3
    {
        // Writes a float point or vector into the three floats of the native array.
        internal unsafe void op_Assign(ValueType other)
        {
            if (other is CoreMath.Point3f)
            {
                CoreMath.Point3f p = (CoreMath.Point3f)other;
                _array[0] = p.x; _array[1] = p.y; _array[2] = p.z;
            }
            else
            {
                CoreMath.Vector3f v = (CoreMath.Vector3f)other;
                _array[0] = v.x; _array[1] = v.y; _array[2] = v.z;
            }
        }
    }

    public partial class ArrayDouble3
    {
        // Writes the vector into the three doubles of the native array.
        internal unsafe void op_Assign(CoreMath.Vector3d other)
        {
            _array[0] = other.x; _array[1] = other.y; _array[2] = other.z;
        }
    }

	public partial class Vector3
	{
		// The native vector holds x, y and z as three doubles; a read-only vector throws.
		internal unsafe Vector3 op_Assign(CoreMath.Vector3d other)
		{
			double* pdest = (double*)nativeRef;
			pdest[0] = other.x; pdest[1] = other.y; pdest[2] = other.z;
			return this;
		}

		internal unsafe Vector3 op_Assign(CoreMath.Point3d other)
		{
			double* pdest = (double*)nativeRef;
			pdest[0] = other.x; pdest[1] = other.y; pdest[2] = other.z;
			return this;
		}
	}

	public partial class Vector2
	{
		// The native vector holds x and y as two doubles; a point or vector is written into it.
		internal unsafe Vector2 op_Assign(ValueType other)
		{
			double* pdest = (double*)nativeRef;
			if (other is CoreMath.Point2d)
			{
				CoreMath.Point2d p = (CoreMath.Point2d)other;
				pdest[0] = p.x; pdest[1] = p.y;
			}
			else
			{
				CoreMath.Vector2d v = (CoreMath.Vector2d)other;
				pdest[0] = v.x; pdest[1] = v.y;
			}
			return this;
		}
	}
}
