// Stand-in for the modelling framework: the selection events of the application, the question which
// contextual ribbon categories the selection shows. The host fires it when the selection changes; each
// listener adds its categories to the context.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public partial class SelectionEvents
    {
        private SelectionEventQueryRibbonCategoriesContextHandler mQueryRibbonCategories;

        public event SelectionEventQueryRibbonCategoriesContextHandler OnSelectionEventQueryRibbonCategories
        {
            add { mQueryRibbonCategories = (SelectionEventQueryRibbonCategoriesContextHandler)IncrementListeners(mQueryRibbonCategories, value); }
            remove { mQueryRibbonCategories = (SelectionEventQueryRibbonCategoriesContextHandler)DecrementListeners(mQueryRibbonCategories, value); }
        }

        public void FireQueryRibbonCategories(SelectionEventQueryRibbonCategoriesContext context)
        {
            if (mQueryRibbonCategories != null && Enabled)
                mQueryRibbonCategories(context);
        }
    }
}
