// Stand-in for the modeller's command layer: a distance input (a linear drag handle and its edit
// box); a value entered goes to the interactor as Modified.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class LinearDistanceValueState : ModifierCommandState
    {
        public LinearDistanceValueState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        public bool PositiveValuesOnly { get; set; } = true;

        public double Value { get; private set; }

        /// <summary>The user enters a distance (a negative one only where allowed).</summary>
        public void EnterValue(double value)
        {
            if (PositiveValuesOnly && value < 0)
                return;
            Value = value;
            DistanceCommandStateEventArgs args = new DistanceCommandStateEventArgs();
            args.mModificationState = DistanceCommandStateEventArgs.DistanceModificationState.Modified;
            args.mValue = value;
            Fire(args);
        }
    }
}
