// Stand-in for the modelling framework's numerics: a dense matrix of doubles, over Math.NET Numerics.
namespace Autodesk.Catalyst.Components.Core.Numerical
{
    public class Matrix
    {
        internal readonly MathNet.Numerics.LinearAlgebra.Matrix<double> mMatrix;

        public Matrix(int rows, int columns)
        {
            mMatrix = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Dense(rows, columns);
        }

        internal Matrix(MathNet.Numerics.LinearAlgebra.Matrix<double> matrix)
        {
            mMatrix = matrix;
        }

        public double this[int row, int column]
        {
            get { return mMatrix[row, column]; }
            set { mMatrix[row, column] = value; }
        }
    }
}
