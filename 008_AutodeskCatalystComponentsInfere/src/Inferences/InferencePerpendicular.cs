using Autodesk.Catalyst.Components.Inferencing.Operands;
using CoreMath = Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
   /// <summary>
   /// The InferencePerpendicular class is used build an inference where a target 
   /// operand and source operand are perpendicular to each other 
   /// (like two perpendicular lines).
   /// </summary>
   public class InferencePerpendicular : InferencePosition
   {
      /// <summary>
      /// Kept apart from the inferred position. Compare ranks candidates by how far this point is
      /// from the proposed world position.
      /// </summary>
      CoreMath.Point3d mPtIntersection;

      public InferencePerpendicular( InferenceSolver        solver, 
                                     Operand                target,
                                     Operand                source,
                                     CoreMath.Point3d       intersection,
                                     CoreMath.Point3d       inferredPosition,
                                     InferenceWeight        weight )
         : base( solver, target, source, inferredPosition, weight )
      {
         mPtIntersection = intersection;
      }


      public CoreMath.Point3d Intersection
      {
         get { return mPtIntersection; }
      }
   }
}
