// Stand-in for the modelling framework: the selection filter of the context a selection mode serves.
namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public class SelectionFilter
    {
    }
}
