// Stand-in for the modelling framework's math library: a 3 x 3 homogeneous 2-D transform, its elements by index (row by row).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Matrix2d
    {
        private readonly double[] mElements = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

        public double this[int index]
        {
            get { return mElements[index]; }
            set { mElements[index] = value; }
        }
    }
}
