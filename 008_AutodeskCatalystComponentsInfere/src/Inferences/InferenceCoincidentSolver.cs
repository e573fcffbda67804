using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// An inference solver for coincident inferences.
    /// </summary>
    public class InferenceCoincidentSolver : InferenceSolver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceCoincidentSolver"/> class.
        /// </summary>
        /// <param name="evaluator">The inference evaluator associated with this solver.</param>
        public InferenceCoincidentSolver(InferenceEvaluator evaluator)
            : base(evaluator)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>Returns true if enabled; otherwise returns false.</value>
        public override bool IsEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Evaluates the inference solver using the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void Evaluate(InferenceSolverContext context)
        {
            // permit only when target is known
            if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithTargetOperands)
            {
                return;
            }

            // only solve if the active selection permits it
            if (!IsPermittedByActiveSelection(context))
            {
                return;
            }

            // evaluate target as point
            OperandPoint targetPoint = context.Target as OperandPoint;
            // A point snaps in screen space, so its tolerance in pixels is independent of depth.
            if (targetPoint != null)
            {
                // evaluate this condition
                if ((targetPoint.ScreenPosition - context.ScreenPosition).length() <= Evaluator.ScreenSnapDistance)
                {
                    context.Satisfied = true;
                    // Point snaps carry the highest weight, so they outrank line snaps.
                    context.Inference = new InferenceCoincident(this, context.Target, targetPoint.PointWorld, InferenceWeight.Highest);
                    context.WorldPosition = targetPoint.PointWorld;
                    return;
                }
            }
            else
            {
                // evaluate target as line segment
                OperandLineSegment targetLineSegment = context.Target as OperandLineSegment;
                if (targetLineSegment != null)
                {
                    // evaluate per 3D
                    if (targetLineSegment.LineSegmentWorld.isOn(context.WorldPosition))
                    {
                        context.Satisfied = true;
                        context.Inference = new InferenceCoincident(this, context.Target, context.WorldPosition, InferenceWeight.Medium);
                        return;
                    }

                    // evaluate planar within snapping distance
                    Ray3d leftRay = new Ray3d(Evaluator.WorldRay);
                    Ray3d rightRay = new Ray3d(targetLineSegment.LineSegmentWorld.pointOnLine, targetLineSegment.LineSegmentWorld.direction);
                    Point3d pointOnLeftRay;
                    Point3d pointOnRightRay;
                    // The out arguments come in the order (point on the segment's ray, point on
                    // the cursor ray).
                    leftRay.intersectWithClosest(rightRay, out pointOnRightRay, out pointOnLeftRay);
                    // The closest-point test uses the segment's infinite ray, so this rejects feet
                    // that fall beyond the segment's ends.
                    if (targetLineSegment.LineSegmentWorld.isOn(pointOnLeftRay))
                    {
                        Vector3d leftToRightVector = pointOnRightRay - pointOnLeftRay;
                        double leftToRightDistance = leftToRightVector.length();
                        Vector3d leftVector = leftRay.pointOnLine - pointOnRightRay;
                        double leftDistance = leftVector.length();
                        // The tolerance scales with the distance from the ray origin, as in the
                        // align solver, to keep it roughly constant on screen.
                        double snapDistance = Evaluator.GetWorldSnapDistance(leftDistance);
                        if (leftToRightDistance < snapDistance)
                        {
                            context.Satisfied = true;
                            context.Inference = new InferenceCoincident(this, context.Target, pointOnLeftRay, InferenceWeight.Medium);
                            context.WorldPosition = pointOnLeftRay;
                            return;
                        }
                    }
                }
                else
                {
                      // evaluate target as line
                    OperandLine targetLine = context.Target as OperandLine;
                    if (targetLine != null)
                    {
                        // evaluate per 3D
                        if (targetLine.LineWorld.isOn(context.WorldPosition))
                        {
                            context.Satisfied = true;
                            context.Inference = new InferenceCoincident(this, context.Target, context.WorldPosition, InferenceWeight.Medium);
                            return;
                        }

                        // evaluate planar within snapping distance
                        Ray3d leftRay = new Ray3d(Evaluator.WorldRay);
                        Ray3d rightRay = new Ray3d(targetLine.LineWorld.pointOnLine, targetLine.LineWorld.direction);
                        Point3d pointOnLeftRay;
                        Point3d pointOnRightRay;
                        leftRay.intersectWithClosest(rightRay, out pointOnRightRay, out pointOnLeftRay);
                        // An infinite line accepts every foot, so this check is expected to pass
                        // whenever a foot exists.
                        if (targetLine.LineWorld.isOn(pointOnLeftRay))
                        {
                            Vector3d leftToRightVector = pointOnRightRay - pointOnLeftRay;
                            double leftToRightDistance = leftToRightVector.length();
                            Vector3d leftVector = leftRay.pointOnLine - pointOnRightRay;
                            double leftDistance = leftVector.length();
                            double snapDistance = Evaluator.GetWorldSnapDistance(leftDistance);
                            if (leftToRightDistance < snapDistance)
                            {
                                context.Satisfied = true;
                                context.Inference = new InferenceCoincident(this, context.Target, pointOnLeftRay, InferenceWeight.Medium);
                                context.WorldPosition = pointOnLeftRay;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the validity of the specified context based on the inference target.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void ReEvaluate(InferenceSolverContext context)
        {
            // Only point and segment targets are re-checked; for a plain line target, Satisfied
            // keeps its previous value.
            OperandPoint targetPoint = context.Inference.Target as OperandPoint;
            if (targetPoint != null)
            {
                // A point snap holds only while the position equals the point within the default
                // tolerance.
                context.Satisfied = targetPoint.PointWorld.isEqualTo(context.WorldPosition, Tol.defaultTol);
                return;
            }
            
            OperandLineSegment targetLineSegment = context.Inference.Target as OperandLineSegment;
            if (targetLineSegment != null)
            {
                context.Satisfied = targetLineSegment.LineSegmentWorld.isOn(context.WorldPosition);
            }
        }

         /// <summary>
        /// Compares two inferences and determines if one inference should be given a higher priority over the other.
        /// </summary>
        /// <param name="left">The left inference.</param>
        /// <param name="right">The right inference.</param>
        /// <param name="proposedResult">The proposed position.</param>
        /// <returns>Zero if they are equal, less than zero if the left inference has less priority, and greater than zero if the left inference has more priority.</returns>
        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            // All coincident snaps rank equally; any preference comes from the weights.
            return 0;
        }
    }
}
