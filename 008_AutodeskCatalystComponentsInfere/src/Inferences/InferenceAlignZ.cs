using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	/// <summary>
	/// Alignment with the world Z axis through a point.
	/// </summary>
	public class InferenceAlignZ : InferenceAlign
	{
		public InferenceAlignZ(InferenceSolver solver, Operand target, Line3d worldLine, Point3d inferredPosition, InferenceWeight weight)
			: base(solver, target, worldLine, inferredPosition, weight)
		{
		}
	}
}
