// Stand-in for the modelling framework: handler of a selection-mode change.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectionModeEventContextHandler(SelectionModeEventContext context);
}
