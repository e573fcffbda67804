/*
 * Proposes perpendicular inferences between two line-segment operands. Evaluate works only in the
 * target-and-source stage and only when IsPermittedByActiveSelection allows it. It then tests
 * whether the two world directions have a dot product within default tolerance of zero, and on
 * success records the closest point between the lines. ReEvaluate repeats the direction test on
 * the operands stored in the inference. Compare ranks two perpendicular inferences by how near
 * their intersection points lie to a proposed position.
 */
using Autodesk.Catalyst.Components.Inferencing.Operands;
using CoreMath = Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
   public class InferencePerpendicularSolver : InferenceSolver
   {
      public InferencePerpendicularSolver( InferenceEvaluator evaluator )
         : base( evaluator )
      {
      }


      /// <summary>
      /// No condition turns this solver off.
      /// </summary>
      public override bool IsEnabled
      {
         get { return true ; }
      }


      /// <summary>
      /// Evaluate our perpendicular inference
      /// </summary>
      public override void Evaluate( InferenceSolverContext context )
      {
         // In any other stage the context is left untouched, so Satisfied and Inference keep their
         // earlier values.
         if( context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithTargetAndSourceOperands )
         {
            return ;
         }

         if( IsPermittedByActiveSelection( context ) )
         {
            // Can we identify Src as a Line?
            OperandLineSegment operandLineSource = context.Source as OperandLineSegment ;

            // Can we identify Tgt as a Line?
            OperandLineSegment operandLineTarget = context.Target as OperandLineSegment ;
            // If either operand is not a line segment, nothing is written to the context.
            if( ( operandLineSource != null ) && ( operandLineTarget != null ) )
            {
               // Compute the dot product.  If it is zero, then the lines are perpendicular
               // (or their lengths are zero).
               CoreMath.Vector3d sourceUnitVector = operandLineSource.LineSegmentWorld.direction;
               CoreMath.Vector3d targetUnitVector = operandLineTarget.LineSegmentWorld.direction;

               // Satisfied is overwritten either way. For example, directions (1,0,0) and (0,1,0)
               // give a dot product of 0 and pass, while (1,0,0) and (0.6,0.8,0) give 0.6 and
               // fail.
               context.Satisfied = CoreMath.Tol.defaultTol.isZero( sourceUnitVector.dotProduct( targetUnitVector ) );

               if( context.Satisfied )
               {
                  // Starts at the origin and is passed by ref so closestPointTo on the source
                  // segment can fill it relative to the target segment.
                  CoreMath.Point3d pointOnLine = new CoreMath.Point3d(0, 0, 0);
                  operandLineSource.LineSegmentWorld.closestPointTo(
                     operandLineTarget.LineSegmentWorld, ref pointOnLine, CoreMath.Tol.defaultTol);

                  // The inferred position is the current world position, which is not changed
                  // here. The intersection is kept separately for Compare.
                  context.Inference = new InferencePerpendicular( 
                     this,
                     context.Target,
                     context.Source,
                     pointOnLine, // our intersect
                     context.WorldPosition,
                     InferenceWeight.High );
               }
            }
         }
      }


      public override void ReEvaluate( InferenceSolverContext context )
      {
            // Tests the operands stored in the existing inference, not the context's current
            // Source and Target. If either is not a line segment, Satisfied stays as it was.
            OperandLineSegment operandLineSource = context.Inference.Source as OperandLineSegment;
            OperandLineSegment operandLineTarget = context.Inference.Target as OperandLineSegment;
            if ((operandLineSource != null) && (operandLineTarget != null))
            {
               // Compute the dot product.  If it is zero, then the lines are perpendicular
               // (or their lengths are zero).
               CoreMath.Vector3d sourceUnitVector = operandLineSource.LineSegmentWorld.direction;
               CoreMath.Vector3d targetUnitVector = operandLineTarget.LineSegmentWorld.direction;

               context.Satisfied = CoreMath.Tol.defaultTol.isZero(sourceUnitVector.dotProduct(targetUnitVector));
            }
      }


      /// <summary>
      /// Prefer the inference whose intersection is closer to the proposed world position.
      /// </summary>
      public override int Compare( Inference left, Inference right, InferenceSolverContext proposedResult )
      {
         int compareValue = 0 ;

         // Any pair that is not two perpendicular inferences compares as 0.
         if( ( left is InferencePerpendicular ) && ( right is InferencePerpendicular ) )
         {
            InferencePerpendicular leftInference = (InferencePerpendicular)left;
            InferencePerpendicular rightInference = (InferencePerpendicular)right;
            CoreMath.Vector3d vLeft = leftInference.Intersection - proposedResult.WorldPosition ;
            CoreMath.Vector3d vRight = rightInference.Intersection - proposedResult.WorldPosition ;

            // If the left intersection is nearer, the result is 1; otherwise it is -1, so equal
            // distances also give -1. For example, distances 2 and 5 give 1.
            compareValue = vLeft.length() < vRight.length() ? 1 : -1;
         }

         return compareValue ;
      }
   }
}
