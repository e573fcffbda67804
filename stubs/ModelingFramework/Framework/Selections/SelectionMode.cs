// Stand-in for the modelling framework: a way of selecting (which objects a pick may select).
namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public abstract class SelectionMode
    {
    }
}
