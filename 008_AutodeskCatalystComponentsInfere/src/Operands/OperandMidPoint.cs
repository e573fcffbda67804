using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Events;
using Autodesk.Catalyst.Components.Inferencing.PlugIn;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
   /// <summary>
   /// The MidPoint operand can be used to infer snap points to the mid point of an object.
   /// </summary>
   public class OperandMidPoint : OperandPoint
   {
      /// <summary>
      /// Adds no behaviour of its own. The type alone marks the point as a mid point, so solvers
      /// can tell it apart with a type test.
      /// </summary>
      public OperandMidPoint( InferenceEvaluator evaluator, 
                           PathedObject source, 
                           Point3d localPoint) 
         : base( evaluator, source, localPoint )
      {
      }
   }
}
