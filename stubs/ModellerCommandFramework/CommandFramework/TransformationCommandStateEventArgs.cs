// Stand-in for the modeller's command layer: a transformation state (a triad drag) changed.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class TransformationCommandStateEventArgs : CommandStateEventArgs
    {
        public enum TransformationState
        {
            Accept,
            ModificationAcceptedWithMouse,
            ModifierEnd,
            Modifying,
            ModifyingWithMouse,
            ROTATION_BEGIN,
            Reset,
            TRANSLATION_BEGIN,
            ValueEnteredByUser
        }

        public TransformationState mModificationState;
        public Matrix3d mTransform = Matrix3d.Identity;
    }
}
