// Stand-in for the modelling framework: the pathed objects selected in a document.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class SelectionSet : TypedPathedObjectSet<object>
    {
        /// <summary>Selects what a selection holds.</summary>
        public void Add(Autodesk.Catalyst.Components.Framework.Selections.Selection selection)
        {
            Add(selection.PathedObject);
        }

        /// <summary>The selection as a set of paths (a copy).</summary>
        public static implicit operator PathedObjectSet(SelectionSet selectionSet)
        {
            return selectionSet == null ? null : new PathedObjectSet(selectionSet);
        }
    }
}
