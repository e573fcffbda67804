// Stand-in for the modelling framework: whether a change notice comes before or after the change.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public enum ValueChangedTiming
    {
        Before,
        After,
        Pre = Before,
        Post = After,
    }
}
