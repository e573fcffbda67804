/*
 * Marks an alignment inference as Y-axis alignment. Only its type differs from the base, so type
 * tests such as Compare can tell it apart.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	public class InferenceAlignY : InferenceAlign
	{
		public InferenceAlignY(InferenceSolver solver, Operand target, Line3d worldRay, Point3d inferredPosition, InferenceWeight weight)
			: base(solver, target, worldRay, inferredPosition, weight)
		{
		}
	}
}
