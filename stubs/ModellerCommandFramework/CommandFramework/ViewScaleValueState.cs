// Stand-in for the modeller's command layer: a drawing view's scale input (a scale box on the
// command's context page, with limits and a step); a scale entered goes to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ViewScaleValueState : FreewayCommandState
    {
        private double mLower = double.MinValue;
        private double mUpper = double.MaxValue;

        public ViewScaleValueState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        public double Value { get; private set; }

        /// <summary>The step of the box's spin buttons.</summary>
        public double Delta { get; private set; }

        public void SetLowerValueLimit(double value)
        {
            mLower = value;
        }

        public void SetUpperValueLimit(double value)
        {
            mUpper = value;
        }

        public void SetProperDelta(double value)
        {
            Delta = value;
        }

        /// <summary>Shows the value (no event).</summary>
        public void SetInitialValue(double value)
        {
            Value = value;
        }

        /// <summary>The user enters a scale (one outside the limits is refused).</summary>
        public void EnterValue(double value)
        {
            if (value < mLower || value > mUpper)
                return;
            Value = value;
            Fire(new CommandStateEventArgs());
        }
    }
}
