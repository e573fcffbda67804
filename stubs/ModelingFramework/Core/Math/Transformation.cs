// Stand-in for the modelling framework's math library: helpers on transformation matrices.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public static class Transformation
    {
        /// <summary>The inverse of the matrix (the matrix itself is left as it is).</summary>
        public static Matrix3d getInverseOf(Matrix3d matrix)
        {
            return matrix.invert();
        }
    }
}
