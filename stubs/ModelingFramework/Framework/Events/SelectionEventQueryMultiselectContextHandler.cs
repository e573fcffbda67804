// Stand-in for the modelling framework: a multiselect-query listener.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectionEventQueryMultiselectContextHandler(SelectionEventQueryMultiselectContext context);
}
