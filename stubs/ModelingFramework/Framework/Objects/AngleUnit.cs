// Stand-in for the modelling framework: the angle units a document can be shown in.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public enum AngleUnit
    {
        Radian,
        Degree,
        Rev,

        // the unit the model keeps its angles in
        Default = Radian
    }
}
