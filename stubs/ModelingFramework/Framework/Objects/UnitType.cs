// Stand-in for the modelling framework: the kind of a value in document units.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public enum UnitType
    {
        Length,
        Angle,

        // the same kinds as other parts spell them
        Distance = Length,
        Linear = Length,
        kDistanceType = Length,
        Angular = Angle,
        // a plain number
        kUnitlessType,
        ANGLE = Angle,
        DISTANCE = Length,
        LINEAR = Length,
    }
}
