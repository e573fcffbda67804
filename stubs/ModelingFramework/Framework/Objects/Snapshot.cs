// Stand-in for the modelling framework: a saved camera view of a document.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Snapshot
    {
    }
}
