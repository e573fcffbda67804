/*
 * Proposes snapping onto the world Z line through a point operand, in the same way as the Y
 * solver. Evaluate runs only in the target-operand stage and gives up when the view ray runs
 * nearly along Z. It finds the closest points between the view ray and the Z line and compares
 * their gap with the evaluator's snap distance. On success it stores an InferenceZ-aligned result,
 * sets Satisfied and moves the world position. ReEvaluate keeps Satisfied only while the position
 * lies on the stored line. Compare prefers the Z alignment whose point is nearer the proposed
 * position.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	public class InferenceAlignZSolver : InferenceSolver
	{
		public override bool IsEnabled
		{
			get
			{
				return true;
			}
		}

		public InferenceAlignZSolver(InferenceEvaluator evaluator)
			: base(evaluator)
		{
		}

		public override void Evaluate(InferenceSolverContext context)
		{
			if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithTargetOperands)
			{
				return;
			}
			Vector3d worldRayDirection = Evaluator.WorldRay.direction;
			// For example, a view ray at (0, 0.6, 0.8) gives 0.8, which is above 0.75, so Z is
			// skipped.
			double tempDot = System.Math.Abs(worldRayDirection.dotProduct(Vector3d.kAxisZ));
			if (tempDot > InferenceAlign.kAlignmentThreshold)
			{
				//The world Z axis is pointed towards the screen.
				return;
			}
			else
			{
				if (context.Target is OperandPoint)
				{
					OperandPoint operandPoint = (OperandPoint)context.Target;

					Ray3d screenRay = new Ray3d(Evaluator.WorldRay);
					Line3d alignRay = new Line3d(operandPoint.PointWorld, Vector3d.kAxisZ);
					Point3d rayPoint = new Point3d();
					Point3d alignRayPoint = new Point3d();
					// Fills one closest point on each line. Their separation measures how far the
					// cursor's ray misses the Z line.
					screenRay.intersectWithClosest(alignRay, out alignRayPoint, out rayPoint);

					Vector3d vec = alignRayPoint - rayPoint;
					double distance = vec.length();
					// The length from the view ray's pointOnLine to alignRayPoint sets the
					// tolerance below, so the allowed miss depends on that distance along the ray.
					double dot = (screenRay.pointOnLine - alignRayPoint).length();

					double snapDistance = Evaluator.GetWorldSnapDistance(dot);
					// For example, a miss of 0.3 with a snap distance of 0.4 snaps. A miss of 0.5
					// returns with the context untouched.
					if (distance < snapDistance)
					{
						InferenceAlign alignZ = null;
						// Any existing InferenceAlign qualifies, whatever its axis. Only the first
						// one found is used.
						foreach (Inference inference in Evaluator.Inferences)
						{
							alignZ = inference as InferenceAlign;
							if (alignZ != null)
							{
								break;
							}
						}
						if (alignZ != null)
						{
							Point3d intersectionPoint = Point3d.kOrigin;
							// When the earlier alignment line meets this Z line, the position
							// moves to that crossing.
							bool found = alignZ.InferredWorldLine.intersectWith(alignRay, out intersectionPoint);

							// We will use the closest point if no intersection was found.
							if (found)
							{
								rayPoint = intersectionPoint;
							}
						}

						context.Satisfied = true;
						// The stored line is the Z line through the operand, which ReEvaluate
						// tests later positions against.
						context.Inference = new InferenceAlignZ(this, context.Target, alignRay, rayPoint, InferenceWeight.Medium);
						context.WorldPosition = rayPoint;
					}
				}
			}
		}

		public override void ReEvaluate(InferenceSolverContext context)
		{
			InferenceAlign alignZ = context.Inference as InferenceAlign;
			if (alignZ != null)
			{
				// Leaves Satisfied untouched when the context holds no alignment inference.
				context.Satisfied = alignZ.InferredWorldLine.isOn(context.WorldPosition);
			}
		}

		public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
		{
			int result = 0;
			if (left is InferenceAlignZ && right is InferenceAlignZ)
			{
				InferenceAlignZ leftInferenceAlignZ = (InferenceAlignZ)left;
				InferenceAlignZ rightInferenceAlignZ = (InferenceAlignZ)right;
				//If both involve a point compare the distance of the point to the proposed solution point.
				//The closer to the point, the better.
				if (rightInferenceAlignZ.Target is OperandPoint && leftInferenceAlignZ.Target is OperandPoint)
				{
					OperandPoint leftInferencePoint = (OperandPoint)leftInferenceAlignZ.Target;
					OperandPoint rightInferencePoint = (OperandPoint)rightInferenceAlignZ.Target;
					Vector3d leftOffset = leftInferencePoint.PointWorld - proposedResult.WorldPosition;
					Vector3d rightOffset = rightInferencePoint.PointWorld - proposedResult.WorldPosition;
					// Yields 1 when left's point is closer to the proposed position and -1
					// otherwise, equal lengths included.
					result = (leftOffset.length() < rightOffset.length()) ? 1 : -1;
				}
			}
			return result;
		}
	}
}
