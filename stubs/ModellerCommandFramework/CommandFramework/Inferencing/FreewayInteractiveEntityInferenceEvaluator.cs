// Stand-in for the modeller's command layer: the evaluator of entity inferencing during a drag;
// only where it takes its inference sources from is used.
namespace Autodesk.Catalyst.Freeway.CommandFramework.Inferencing
{
    public class FreewayInteractiveEntityInferenceEvaluator
    {
        public enum InferenceSource
        {
            kOwningCommand,
        }
    }
}
