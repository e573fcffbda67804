// Stand-in for the modeller's command layer: why an interactor ends.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public enum ReasonsForEnding
    {
        Applied,
        Cancelled,
    }
}
