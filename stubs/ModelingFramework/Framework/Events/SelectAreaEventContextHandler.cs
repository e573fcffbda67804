// Stand-in for the modelling framework: a listener to the start or end of an area selection.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectAreaEventContextHandler(SelectAreaEventContext context);
}
