/*
 * Position inference that the distance snap solver creates. It adds nothing to InferencePosition
 * and only forwards the solver, snapped point and weight to the base constructor.
 */
using Autodesk.Catalyst.Components.Inferencing.Operands;
using CoreMath = Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
   public class InferenceDistanceSnap : InferencePosition
   {
      public InferenceDistanceSnap( InferenceSolver        solver,             
                                    CoreMath.Point3d       inferredPosition,
                                    InferenceWeight        weight )
         : base( solver, inferredPosition, weight )
      {
      }
   }
}
