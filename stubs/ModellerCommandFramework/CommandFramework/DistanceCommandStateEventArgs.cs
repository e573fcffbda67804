// Stand-in for the modeller's command layer: a distance state's value changed.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class DistanceCommandStateEventArgs : CommandStateEventArgs
    {
        public enum DistanceModificationState
        {
            Activate,
            Deactivate,
            Dragging,
            EditBoxEvent,
            Modified,
            ModifyingLeft,
            ModifyingRight,
            Preview,
            PreviewModified,
            kDistStateModified,
            kDistStateNotModified,
            kDistStatePreviewModify,
            kDistanceCommitted,
            kDistanceUpdating,
            // the spellings of an entered value in the framework versions part 133's offset and thicken were built against
            StateValueChanged = Modified,
            kDistanceModified = Modified
        }

        public DistanceModificationState mModificationState;
        public double mValue;
        /// <summary>The entity the distance snapped to, if any.</summary>
        public object mSnappedSel;
    }
}
