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

        /// <summary>Where the dragged triad is now.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d CurrentPosition { get; set; }

        /// <summary>Whether the triad is being dragged.</summary>
        public bool Dragging { get; set; }

        /// <summary>The movement since the drag began.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Matrix3d RelativeMovementTransformation { get; set; } = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;

        /// <summary>Whether the triad shows tool tips.</summary>
        public bool ShowToolTips { get; set; } = true;

        /// <summary>The parts of the triad the user may drag.</summary>
        public Autodesk.Catalyst.Freeway.CommandFramework.Modifiers.FreewayTriadModifier.ModifierComponentType ModifiableTransformationComponents { get; set; }

        /// <summary>Starts the movement again from where the objects are now (no movement so far).</summary>
        public void ReInitStateToCurrentLocation()
        {
            RelativeMovementTransformation = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;
        }

        /// <summary>Whether the state puts a control on the ribbon.</summary>
        public bool mCreateRibbonUIRepresentation = true;
    }
}
