/*
 * Base for inferences whose result is a whole world transformation rather than a single point. The
 * three constructors differ only in which operands they pass to the base. The inferred position is
 * derived from the stored matrix.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	public abstract class InferenceTransformation : Inference
	{
		private Matrix3d mInferredWorldTransformation;

		public InferenceTransformation(InferenceSolver solver, Matrix3d inferredWorldTransformation, InferenceWeight weight)
			: base(solver, weight)
		{
			mInferredWorldTransformation = inferredWorldTransformation;
		}

		public InferenceTransformation(InferenceSolver solver, Operand target, Matrix3d inferredWorldTransformation, InferenceWeight weight)
			: base(solver, target, weight)
		{
			mInferredWorldTransformation = inferredWorldTransformation;
		}

		public InferenceTransformation(InferenceSolver solver, Operand target, Operand source, Matrix3d inferredWorldTransformation, InferenceWeight weight)
			: base(solver, target, source, weight)
		{
			mInferredWorldTransformation = inferredWorldTransformation;
		}

		public override Point3d InferredWorldPosition
		{
			get
			{
				// Mapping the origin through the matrix gives its translation part. For a coaxial
				// frame this is the arc's world center.
				return InferredWorldTransformation * Point3d.kOrigin;
			}
		}

		public Matrix3d InferredWorldTransformation
		{
			get
			{
				return mInferredWorldTransformation;
			}
		}
	}
}
