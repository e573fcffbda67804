// Stand-in for the modeller's command layer: an interactor that tells the entity snap where its
// inference sources come from, which entities to snap to and which snaps are valid.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Inferencing
{
    public interface IImplementsInteractiveEntitySnap
    {
        FreewayInteractiveEntityInferenceEvaluator.InferenceSource InteractiveEntitySnap_GetSourceProvider(string modifierComponent);

        void InteractiveEntitySnap_GetSourceAndInferenceTypes(string forModifierComponent, ref Dictionary<object, SnappedSelection.eSnapReferenceType> sources);

        bool InteractiveEntitySnap_IsValidSelection(SnappedSelection sel);
    }
}
