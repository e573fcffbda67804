/*
 * A positional inference that also keeps the world line the position was aligned along. ReEvaluate
 * in the axis solvers tests later positions against that line.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	public class InferenceAlign : InferencePosition
	{
		/// <summary>
		/// The axis solvers compare this against the absolute dot product of the view ray and their
		/// axis, and skip the axis when the product is above it.
		/// </summary>
		internal static float kAlignmentThreshold = 0.75f;

		private Line3d mInferredWorldLine;

		public InferenceAlign(InferenceSolver solver, Operand target, Line3d worldRay, Point3d inferredPosition, InferenceWeight weight)
			: base(solver, target, inferredPosition, weight)
		{
			mInferredWorldLine = worldRay;
		}

		public Line3d InferredWorldLine
		{
			get
			{
				return mInferredWorldLine;
			}
		}
	}
}
