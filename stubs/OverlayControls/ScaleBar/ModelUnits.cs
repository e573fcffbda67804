// Stand-in for the framework's overlay controls: the document length unit a scale bar unit stands for.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public static class ModelUnits
    {
        public static LengthUnit GetLengthUnit(DisplayLengthUnit unit)
        {
            switch (unit)
            {
                case DisplayLengthUnit.Millimeter: return LengthUnit.MilliMeter;
                case DisplayLengthUnit.Centimeter: return LengthUnit.CentiMeter;
                case DisplayLengthUnit.Meter: return LengthUnit.Meter;
                case DisplayLengthUnit.Foot: return LengthUnit.Foot;
                default: return LengthUnit.Inch;
            }
        }
    }
}
