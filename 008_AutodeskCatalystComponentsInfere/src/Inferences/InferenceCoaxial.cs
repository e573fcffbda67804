/*
 * Marks a transformation inference as coaxial alignment. It passes its matrix to the base and adds
 * no members of its own.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	public class InferenceCoaxial : InferenceTransformation
	{
		public InferenceCoaxial(InferenceSolver solver, Operand target, Matrix3d inferredTransformation, InferenceWeight weight)
			: base(solver, target, inferredTransformation, weight)
		{
		}
	}
}
