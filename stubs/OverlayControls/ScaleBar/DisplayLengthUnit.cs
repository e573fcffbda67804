// Stand-in for the framework's overlay controls: the length units a scale bar's units menu offers
// (its items are known by the number of the unit).
namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public enum DisplayLengthUnit
    {
        Millimeter,
        Centimeter,
        Meter,
        MustIn,
        Foot,
        UnitsPlusMustInch
    }
}
