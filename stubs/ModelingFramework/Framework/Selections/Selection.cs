// Stand-in for the modelling framework: what a pick selected (an object and the path it was reached
// through), or nothing.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public class Selection
    {
        public Selection(PathedObject pathedObject)
        {
            PathedObject = pathedObject;
        }

        public Selection(DefaultSelectionContext context, PathedObject pathedObject)
            : this(pathedObject)
        {
            Context = context;
        }

        /// <summary>The context the selection was made in, or null.</summary>
        public DefaultSelectionContext Context { get; private set; }

        /// <summary>The context the selection was made in; a selection made with none counts as a single (last) one.</summary>
        public SelectionContext SelectionContext
        {
            get { return (SelectionContext)Context ?? new DefaultSelectionContext(true); }
        }

        public PathedObject PathedObject { get; private set; }

        public bool Empty
        {
            get { return PathedObject == null || PathedObject.Length == 0; }
        }
    }
}
