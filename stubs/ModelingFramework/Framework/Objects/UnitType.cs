// Stand-in for the modelling framework: the kind of a value in document units.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public enum UnitType
    {
        Length,
        Angle
    }
}
