// Stand-in for the modelling framework: the pathed objects selected in a document.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class SelectionSet : TypedPathedObjectSet<object>
    {
        /// <summary>The selection as a set of paths (a copy).</summary>
        public static implicit operator PathedObjectSet(SelectionSet selectionSet)
        {
            return selectionSet == null ? null : new PathedObjectSet(selectionSet);
        }
    }
}
