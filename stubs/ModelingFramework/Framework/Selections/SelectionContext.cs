// Stand-in for the modelling framework: the context a selection is made in (a pick, a program).
namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public abstract class SelectionContext
    {
    }
}
