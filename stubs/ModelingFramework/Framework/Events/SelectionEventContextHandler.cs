// Stand-in for the modelling framework: a listener of selections.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectionEventContextHandler(SelectionEventContext context);
}
