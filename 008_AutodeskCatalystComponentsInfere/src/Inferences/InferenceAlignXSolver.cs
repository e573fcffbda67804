using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// An inference solver for align X inferences.
    /// </summary>
    public class InferenceAlignXSolver : InferenceSolver
    {     
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceAlignXSolver"/> class.
        /// </summary>
        /// <param name="evaluator">The inference evaluator associated with this solver.</param>
        public InferenceAlignXSolver(InferenceEvaluator evaluator)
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
            // alignxs are only computed when the target is present.
            if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithTargetOperands)
            {
                return;
            }

            // determine the angle the world ray makes with the x axis
            Vector3d rayDirection = Evaluator.WorldRay.direction;
            // The absolute dot product is the cosine of the angle between the ray and the X axis,
            // so a ray pointing along +X or -X gives 1 and a perpendicular ray gives 0.
            double angleOfRayFromDirection = Math.Abs(rayDirection.dotProduct(Vector3d.kAxisX));

            // if ray is equal to x direction do not generate alignx - if they want to align to a line we are over the alignx
            if (angleOfRayFromDirection > InferenceAlign.kAlignmentThreshold)
            {
                return;
            }
            
            // see if the target is an operand point
            OperandPoint operandPoint = context.Target as OperandPoint;
            if (operandPoint != null)
            {
                // build an x axis infinite line through the operand point
                Ray3d worldRay = new Ray3d(Evaluator.WorldRay);
                Line3d operandLine = new Line3d(operandPoint.PointWorld, Vector3d.kAxisX);

                // find the closest intersection points
                Point3d pointOnRay;
                Point3d pointOnOperandLine;
                // The out arguments come in the order (point on the operand line, point on the
                // ray); swapping them would exchange the two feet used below.
                worldRay.intersectWithClosest(operandLine, out pointOnOperandLine, out pointOnRay);

                // the distance between the closest points is the distance from the ray to infinite x
                Vector3d pointOnRayToPointOnOperandLine = pointOnOperandLine - pointOnRay;
                double isolatedFootDistance = pointOnRayToPointOnOperandLine.length();

                // the distance between where the ray hit and the point on the infinite line that is closest is the threshold 
                // that this function used to check
                Vector3d rayToIntersectionVector = worldRay.pointOnLine - pointOnOperandLine;
                double rayToIntersectionDistance = rayToIntersectionVector.length();
                double threshold = Evaluator.GetWorldSnapDistance(rayToIntersectionDistance);

                // if the ray is within the required threshold of the infinite line
                if (isolatedFootDistance < threshold)
                {
                    // check to see if there are any align inferences
                    // these align inferences cause the alignx to be placed on nearby align inferences
                    // to make them snap to those lines rather than just flying off on the infinite x from the point
                    InferenceAlign otherAlign = null;
                    // Only the first align found is used; any further aligns in the list are
                    // ignored.
                    foreach (Inference inference in Evaluator.Inferences)
                    {
                        otherAlign = inference as InferenceAlign;
                        if (otherAlign != null)
                        {
                            break;
                        }
                    }
    
                    // determine a position that is either the isolated foot found above or,
                    // if another align is present, then try to take the isolated foot and the foot 
                    // on other align and refit a new line through this through point - we do this
                    // to work with other aligns so that we draw through on the other line if nearby and possible
                    if (otherAlign != null)
                    {                    
                        // intersect the other align's world line with this world line
                        Point3d intersection = Point3d.kOrigin;
                        // If the two lines are parallel or skew, no intersection exists and the
                        // foot on the ray is kept.
                        bool intersected = otherAlign.InferredWorldLine.intersectWith(operandLine, out intersection);
                        if (intersected)
                        {
                            // revise with the point that is available here
                            pointOnRay = intersection;
                        }
                    }

                    // add the align inference
                    context.Satisfied = true;
                    // The inference line is the X line through the point, even when the position
                    // was moved onto another align's line.
                    context.Inference = new InferenceAlignX(this, context.Target, operandLine, pointOnRay, InferenceWeight.Medium);
                    context.WorldPosition = pointOnRay;
                }
            }
        }

        /// <summary>
        /// Recomputes the validity of the specified context based on the inference target.
        /// </summary>
        /// <param name="context">The inference context.</param>
        public override void ReEvaluate(InferenceSolverContext context)
        {
            InferenceAlign inferenceAlignX = context.Inference as InferenceAlign;
            if (inferenceAlignX != null)
            {
                // Re-evaluation only checks that the position still lies on the X line; distance
                // to the cursor is not rechecked.
                context.Satisfied = inferenceAlignX.InferredWorldLine.isOn(context.WorldPosition);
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
            int result = 0;
            
            // compare aligns - pick the one that involves a shorter move to fit the intersection between the alignx and the operand point
            if (left is InferenceAlignX && right is InferenceAlignX)
            {               
                InferenceAlignX leftInference = (InferenceAlignX)left;
                InferenceAlignX rightInference = (InferenceAlignX)right;

                // Only point-targeted pairs are ranked; any other pair compares as equal (0).
                if (rightInference.Target is OperandPoint && leftInference.Target is OperandPoint)
                {
                    OperandPoint leftOperand = (OperandPoint)leftInference.Target;
                    OperandPoint rightOperand = (OperandPoint)rightInference.Target;

                    Vector3d leftOperandOffset = leftOperand.PointWorld - proposedResult.WorldPosition;
                    Vector3d rightOperandOffset = rightOperand.PointWorld - proposedResult.WorldPosition;

                    // The alignment whose point is nearer the proposed position wins. Ties return
                    // -1, so two point aligns never compare as equal.
                    result = (leftOperandOffset.length() < rightOperandOffset.length()) ? 1 : -1;    
                }      
            }

            return result;
        }
    }
}
