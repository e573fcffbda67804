using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Events;
using Autodesk.Catalyst.Components.Inferencing.PlugIn;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
   /// <summary>
   /// The EndPoint operand can be used to infer snap points to one of the end point of an object.
   /// </summary>
   public class OperandEndPoint : OperandPoint
   {
      /// <summary>
      /// Adds no behaviour of its own. The type alone marks the point as an end point, so solvers
      /// can tell it apart with a type test.
      /// </summary>
      public OperandEndPoint( InferenceEvaluator evaluator, 
                           PathedObject source, 
                           Point3d localPoint) 
         : base( evaluator, source, localPoint )
      {
      }
   }
}
