// Stand-in for the modelling framework: a way of selecting (which objects a pick may select).
namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public abstract class SelectionMode
    {
        /// <summary>Puts the selection's object into the document's selection set; false for an empty selection.</summary>
        public virtual bool SelectObject(Autodesk.Catalyst.Components.Framework.Objects.Document document, Selection selection)
        {
            if (selection == null || selection.Empty)
                return false;
            document.SelectionSet.Add(selection.PathedObject);
            return true;
        }

        /// <summary>Puts the selection's object into the document's highlight set; false for an empty selection.</summary>
        public virtual bool HighlightObject(Autodesk.Catalyst.Components.Framework.Objects.Document document, Selection selection)
        {
            if (selection == null || selection.Empty)
                return false;
            document.HighlightSet.Add(selection.PathedObject);
            return true;
        }
    }
}
