// Stand-in for the modeller's command layer: a transformation input (a triad the user drags);
// the rotations entered about its axes go to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class TransformationCommandState : ModifierCommandState
    {
        public TransformationCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>The rotation about the triad's X axis, in radians.</summary>
        public double Rotation_X { get; private set; }

        /// <summary>The user enters a rotation about the X axis.</summary>
        public void EnterRotationX(double angle)
        {
            Rotation_X = angle;
            TransformationCommandStateEventArgs args = new TransformationCommandStateEventArgs();
            args.mModificationState = TransformationCommandStateEventArgs.TransformationState.ValueEnteredByUser;
            Fire(args);
        }
    }
}
