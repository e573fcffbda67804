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

        /// <summary>Selects the path; an object-typed path that is not a PathedObject is kept as a
        /// PathedObject of the same objects.</summary>
        public bool Add(TypedPathedObject<object, object> path)
        {
            return base.Add(path == null || path is PathedObject ? (PathedObject)path : new PathedObject(path.ToArray()));
        }

        /// <summary>The selection as a set of paths (a copy).</summary>
        public static implicit operator PathedObjectSet(SelectionSet selectionSet)
        {
            return selectionSet == null ? null : new PathedObjectSet(selectionSet);
        }
    }
}
