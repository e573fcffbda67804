namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
   /// <summary>
   /// We stage the resolution of inferences based on weight, similar to a state machine.
   /// </summary>
   public enum InferenceWeight
   {
      /// <summary>
      /// The members are in ascending order of priority. Code that compares weights depends on this
      /// order.
      /// </summary>
      Unknown,
      Lowest,
      Low,
      Medium,
      High,
      Highest
   }
}
