/*
 * Infers a coordinate frame on the axis of the circular arc being picked. Evaluate acts only in
 * the stage without operands, and only when a pick exists and neither a target nor a source is
 * set. It then builds a frame at the arc's world center, with X toward the start point and Z along
 * the normal turned toward the viewer, and reports it as a high-weight coaxial inference.
 * ReEvaluate does nothing, and Compare always returns 0.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	public class InferenceCoaxialSolver : InferenceSolver
	{
		public InferenceCoaxialSolver(InferenceEvaluator evaluator)
			: base(evaluator)
		{
		}

		public override bool IsEnabled
		{
			get
			{
				return true;
			}
		}

		public override void Evaluate(InferenceSolverContext context)
		{
			// Coaxial alignment: hovering over the edge of an arc aligns with the arc's axis.
			if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithoutOperands)
			{
				return;
			}
			if (context.ActiveSelection == null)
			{
				return;
			}
			if (context.ActiveSelection.PickItem == null)
			{
				return;
			}
			if ((context.Target == null) && (context.Source == null))
			{
				PickItem pickItem = context.ActiveSelection.PickItem;
				Line line = pickItem.PathedObjectFull.Object as Line;
				if (line != null)
				{
					CircArc3d localArc = line.Curve as CircArc3d;
					if (localArc != null)
					{
						// This operand supplies the local-to-world transform and becomes the
						// inference target.
						Operand operand = new Operand(context.InferenceEvaluator, pickItem.PathedObjectFull);
						Point3d center = operand.LocalToWorldTransformation * localArc.center;
						Vector3d xAxis = operand.LocalToWorldTransformation * localArc.startPoint - center;
						Vector3d zAxis = operand.LocalToWorldTransformation * localArc.normal;
						xAxis.normalize();
						zAxis.normalize();
						double dotProduct = zAxis.dotProduct(Evaluator.WorldRay.direction);
						// A positive dot means the normal runs along the view ray, away from the
						// viewer. For example, normal (0,0,1) and ray (0,0,1) give 1, so Z becomes
						// (0,0,-1).
						if (dotProduct > 0)
						{
							// Flip the z-axis so it always points toward the viewer.
							zAxis = -zAxis;
						}
						// With X and Z perpendicular unit vectors, Z cross X gives Y such that X
						// cross Y equals Z, so the frame stays right-handed after a Z flip.
						Vector3d yAxis = zAxis.crossProduct(xAxis);
						Matrix3d inferredTransform = new Matrix3d();
						inferredTransform.setCoordinateSystem(center, xAxis, yAxis, zAxis);
						InferenceCoaxial inference = new InferenceCoaxial(this, operand, inferredTransform, InferenceWeight.High);
						context.Inference = inference;
						context.Satisfied = true;
					}
				}
			}
		}

		public override void ReEvaluate(InferenceSolverContext context)
		{
		}

		public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
		{
			return 0;
		}
	}
}
