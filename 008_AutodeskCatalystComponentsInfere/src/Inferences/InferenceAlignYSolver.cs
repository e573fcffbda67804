/*
 * Proposes snapping onto the world Y line through a point operand when the view ray passes close
 * enough to that line. Evaluate works only in the target-operand stage and skips Y when the view
 * looks nearly along it. It measures how far the view ray misses the Y line, and within the
 * evaluator's snap distance it records an InferenceAlignY and moves the proposed world position.
 * ReEvaluate then checks that later positions stay on the stored line. Compare ranks two Y
 * alignments by how near their points lie to the proposed position.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
	public class InferenceAlignYSolver : InferenceSolver
	{
		public InferenceAlignYSolver(InferenceEvaluator evaluator)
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
			if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithTargetOperands)
			{
				return;
			}
			Vector3d worldRayDirection = Evaluator.WorldRay.direction;
			// For example, an absolute dot product of 0.8 exceeds the 0.75 threshold, so the
			// method returns without an inference.
			double tempDot = System.Math.Abs(worldRayDirection.dotProduct(Vector3d.kAxisY));
			if (tempDot > InferenceAlign.kAlignmentThreshold)
			{
				//The world Y axis is pointed towards the screen.
				return;
			}
			else
			{
				if (context.Target is OperandPoint)
				{
					OperandPoint operandPoint = (OperandPoint)context.Target;

					Ray3d screenRay = new Ray3d(Evaluator.WorldRay);
					Line3d alignRay = new Line3d(operandPoint.PointWorld, Vector3d.kAxisY);
					Point3d rayPoint = new Point3d();
					Point3d alignRayPoint = new Point3d();
					// Gives one closest point on each of the two lines. The gap between them is
					// the miss distance tested below.
					screenRay.intersectWithClosest(alignRay, out alignRayPoint, out rayPoint);

					Vector3d vec = alignRayPoint - rayPoint;
					double distance = vec.length();
					// Distance from the view ray's pointOnLine to alignRayPoint. It feeds
					// GetWorldSnapDistance, so the tolerance depends on how far along the ray the
					// near point lies.
					double dot = (screenRay.pointOnLine - alignRayPoint).length();

					double snapDistance = Evaluator.GetWorldSnapDistance(dot);
					// For example, a miss of 0.2 against a snap distance of 0.5 snaps. A miss of
					// 0.6 leaves the context unchanged.
					if (distance < snapDistance)
					{
						InferenceAlign alignY = null;
						// Takes the first InferenceAlign of any axis the evaluator already holds,
						// so an existing alignment can pin the position where the two lines cross.
						foreach (Inference inference in Evaluator.Inferences)
						{
							alignY = inference as InferenceAlign;
							if (alignY != null)
							{
								break;
							}
						}
						if (alignY != null)
						{
							Point3d intersectionPoint = Point3d.kOrigin;
							bool found = alignY.InferredWorldLine.intersectWith(alignRay, out intersectionPoint);

							// We will use the closest point if no intersection was found.
							if (found)
							{
								rayPoint = intersectionPoint;
							}
						}

						// The position is the crossing with the earlier alignment line when one
						// exists, otherwise the closest point found above.
						context.Satisfied = true;
						context.Inference = new InferenceAlignY(this, context.Target, alignRay, rayPoint, InferenceWeight.Medium);
						context.WorldPosition = rayPoint;
					}
				}
			}
		}

		public override void ReEvaluate(InferenceSolverContext context)
		{
			InferenceAlign alignY = context.Inference as InferenceAlign;
			if (alignY != null)
			{
				// Contexts whose inference is not an alignment keep their previous Satisfied
				// value.
				context.Satisfied = alignY.InferredWorldLine.isOn(context.WorldPosition);
			}
		}

		public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
		{
			int result = 0;
			if (left is InferenceAlignY && right is InferenceAlignY)
			{
				InferenceAlignY leftInferenceAlignY = (InferenceAlignY)left;
				InferenceAlignY rightInferenceAlignY = (InferenceAlignY)right;
				//If both involve a point compare the distance of the point to the proposed solution point.
				//The closer to the point, the better.
				if (rightInferenceAlignY.Target is OperandPoint && leftInferenceAlignY.Target is OperandPoint)
				{
					OperandPoint leftInferencePoint = (OperandPoint)leftInferenceAlignY.Target;
					OperandPoint rightInferencePoint = (OperandPoint)rightInferenceAlignY.Target;
					Vector3d leftOffset = leftInferencePoint.PointWorld - proposedResult.WorldPosition;
					Vector3d rightOffset = rightInferencePoint.PointWorld - proposedResult.WorldPosition;
					// Returns 1 when left's point is nearer and -1 otherwise, ties included. Pairs
					// that are not both Y alignments on points return 0.
					result = (leftOffset.length() < rightOffset.length()) ? 1 : -1;
				}
			}
			return result;
		}
	}
}
