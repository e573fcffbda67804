// Stand-in for the modelling framework's numerics: the eigen decomposition of a matrix, over Math.NET Numerics.
namespace Autodesk.Catalyst.Components.Core.Numerical
{
    public class EigenvalueDecomposition
    {
        private readonly MathNet.Numerics.LinearAlgebra.Factorization.Evd<double> mEvd;

        public EigenvalueDecomposition(Matrix matrix)
        {
            mEvd = matrix.mMatrix.Evd();
        }

        /// <summary>The eigenvectors, one per column.</summary>
        public Matrix EigenvectorMatrix
        {
            get { return new Matrix(mEvd.EigenVectors); }
        }
    }
}
