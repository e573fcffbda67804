// Stand-in for the modeller's command layer: a real value typed in the heads-up field at a point of
// the model (a dimension's value); entering a value, or poking the field, tells the interactor.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class HUDRealValueState : FreewayCommandState
    {
        private double mValue;

        public HUDRealValueState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>The value (document units; radians for an angle); entering one tells the interactor.</summary>
        public double Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                Fire(new RealValueCommandStateEventArgs(RealValueCommandStateEventArgs.RealValueChangeContext.PROCESSVALUE, value));
            }
        }

        /// <summary>The kind of the value (a distance or an angle).</summary>
        public UnitType UnitType { get; set; }

        /// <summary>Where the field shows in the model.</summary>
        public Point3d HUDPosition { get; set; }

        /// <summary>Enters the value the field holds, as pressing Enter in it does.</summary>
        public void Poke()
        {
            Fire(new RealValueCommandStateEventArgs(RealValueCommandStateEventArgs.RealValueChangeContext.ENDEDIT, mValue));
        }

        /// <summary>The user pressed Escape in the field.</summary>
        public void Cancel()
        {
            Fire(new RealValueCommandStateEventArgs(RealValueCommandStateEventArgs.RealValueChangeContext.CANCELEDIT, mValue));
        }
    }
}
