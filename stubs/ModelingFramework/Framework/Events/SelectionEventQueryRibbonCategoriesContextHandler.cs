// Stand-in for the modelling framework: a listener asked which contextual ribbon categories a selection shows.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectionEventQueryRibbonCategoriesContextHandler(SelectionEventQueryRibbonCategoriesContext context);
}
