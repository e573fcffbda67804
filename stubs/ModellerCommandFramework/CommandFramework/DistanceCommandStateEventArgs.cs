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
            StateValueChanged,
            kDistStateModified,
            kDistStateNotModified,
            kDistStatePreviewModify,
            kDistanceCommitted,
            kDistanceModified,
            kDistanceUpdating
        }

        public DistanceModificationState mModificationState;
        public double mValue;
        /// <summary>The entity the distance snapped to, if any.</summary>
        public object mSnappedSel;
    }
}
