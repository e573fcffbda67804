// Stand-in for the modeller's command layer: a plain number input (an edit box on the command's
// context page) in the given units; a value entered goes to the interactor as Modified.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SimpleRealValueState : FreewayCommandState
    {
        public SimpleRealValueState(Application application, FreewayCmdInteractor interactor, string name, UnitType unitType)
            : base(application, interactor)
        {
            Name = name;
            UniqueIdentifier = name;
            UnitType = unitType;
        }

        public string Name { get; private set; }

        public UnitType UnitType { get; private set; }

        public bool PositiveValuesOnly { get; set; } = true;

        public double Value { get; set; }

        /// <summary>The user enters a value (a negative one only where allowed).</summary>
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
