// Stand-in for the modelling framework: asks the listeners which contextual ribbon categories the
// selection in a document shows; each listener adds its categories.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectionEventQueryRibbonCategoriesContext : EventContext
    {
        private readonly List<IRibbonPageCategory> mPageCategories = new List<IRibbonPageCategory>();

        public SelectionEventQueryRibbonCategoriesContext(Application application, SelectionSet selectionSet)
            : base(application, EventContextTiming.Immediate)
        {
            SelectionSet = selectionSet;
        }

        public SelectionSet SelectionSet { get; private set; }

        public List<IRibbonPageCategory> PageCategories
        {
            get { return mPageCategories; }
        }
    }
}
