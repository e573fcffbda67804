using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
   /// <summary>
   /// Snaps the distance from the snapping reference to whole multiples of a spacing step. Holding
   /// Control turns it off.
   /// </summary>
   public class InferenceDistanceSnapSolver : InferenceSolver
   {
      public InferenceDistanceSnapSolver( InferenceEvaluator evaluator )
         : base( evaluator )
      {
      }


      /// <summary>
      /// Enabled unless the Control key is held down.
      /// </summary>
      public override bool IsEnabled
      {
         get { return ( Control.ModifierKeys & Keys.Control ) == 0 ; }
      }


      /// <summary>
      /// Determine if our current position should be updated to a distance snap.
      /// </summary>
      public override void Evaluate( InferenceSolverContext context )
      {
         // Needs no operands, so it acts only in the first stage.
         if( context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithoutOperands )
         {
            return ;
         }

         if( Evaluator.SnappingEnabled )
         {
            // Vector from reference point to current mouse position
            Vector3d normVector = context.WorldPosition - Evaluator.SnappingReference;

            // Round the length to the nearest spacing increment.
            double length = normVector.length() ;
            double dynamicGridSpacing = 0d;
            // The document's dynamic grid spacing at the cursor is preferred. The evaluator's
            // fixed increment is used only when no dynamic spacing is found.
            if (!Grid.GetDynamicSpacing(Evaluator.Document, context.WorldPosition, out dynamicGridSpacing))
            {
               dynamicGridSpacing = Evaluator.WorldDistanceIncrement;
            }
            // Adding half a step and then truncating rounds to the nearest step. For example, with
            // length 7.3 and step 2: 8.3 / 2 = 4.15, truncated to 4, giving 8.
            length += ( dynamicGridSpacing / 2.0 );
            length = (long)( length / dynamicGridSpacing ) * dynamicGridSpacing ;

            // Control-Snapping Snapped Coordinate from the snapping reference
            Point3d snapped = Evaluator.SnappingReference + ( normVector.normal() * length );

            // Skip positions at the reference or beyond the screen snap distance.
            Vector2d diff = Evaluator.Document.DefaultModelWindow.WorldToDevice(snapped) - context.ScreenPosition ;
            // A snap that rounds to zero distance is rejected, because the point would fall on the
            // reference itself. A snap that lands too far from the cursor on screen is rejected
            // too.
            if( Tol.defaultTol.isZero( snapped.distanceTo( Evaluator.SnappingReference ) )
               || ( diff.length() > Evaluator.ScreenSnapDistance ) )
            {
               return ;
            }

            // We have a new position, and it is safe to pick that position.
            context.Inference = new InferenceDistanceSnap( this, snapped, InferenceWeight.Lowest );
            context.Satisfied = true;
            // Moving the position here also fires the world-position-updated event.
            context.WorldPosition = snapped;
         }
      }


      public override void ReEvaluate( InferenceSolverContext context )
      {
         // The cast assumes the inference was created by this solver.
         InferenceDistanceSnap distSnap = (InferenceDistanceSnap)context.Inference;

         // The snap stays valid only while the world position still equals the snapped point
         // within the default tolerance.
         context.Satisfied = distSnap.InferredWorldPosition.isEqualTo( context.WorldPosition, Tol.defaultTol);
      }


      /// <summary>
      /// Distance snap inferences have no preference among each other.
      /// </summary>
      public override int Compare( Inference left, Inference right, InferenceSolverContext proposedResult )
      {
         return 0 ;
      }
   }
}
