// Stand-in for the modeller's object model: the modeller document's selection set.
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.SelectionSet
{
    public class FreewaySelectionSet : Autodesk.Catalyst.Components.Framework.Objects.SelectionSet
    {
    }
}
