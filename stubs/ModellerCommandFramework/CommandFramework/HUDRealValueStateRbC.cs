// Stand-in for the modeller's command layer: a real value typed in a heads-up field (and on the
// ribbon): an offset or an angle. Entering a value tells the interactor.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class HUDRealValueStateRbC : FreewayCommandState
    {
        private double mValue;

        public HUDRealValueStateRbC(Application application, FreewayCmdInteractor interactor)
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
                Fire(new CommandStateEventArgs());
            }
        }

        /// <summary>The kind of the value (a distance or an angle).</summary>
        public UnitType UnitType { get; set; }

        /// <summary>Where the field shows in the model.</summary>
        public Point3d HUDPosition { get; set; }

        /// <summary>Moves the field by this many pixels from its position.</summary>
        public void SetShiftValuesForHUDEditField(int x, int y)
        {
            ShiftX = x;
            ShiftY = y;
        }

        public int ShiftX { get; private set; }

        public int ShiftY { get; private set; }

        /// <summary>Activates the field without starting its drag modifier.</summary>
        public void ActivateStateWithoutModifier(bool notify)
        {
            ActivateCommandState();
        }
    }
}
