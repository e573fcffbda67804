// Stand-in for the modeller's command layer: the highlight adorner a command puts on the objects it
// refers to (an edge, a tool). A preview highlight (part 079's HighlightAdorner) whose subclasses set
// the colours in _ConfigureHighlight and name their shared attribute group by GetGUID.
using System;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public abstract class ReferenceHighlightAdorner : HighlightAdorner
    {
        protected ReferenceHighlightAdorner(PathedObject adornedObject)
            : base(adornedObject, HighlightAdornerStyles.SelectionPreview)
        {
        }

        /// <summary>The id of the attribute group the adorners of one class share.</summary>
        protected abstract Guid GetGUID();

        protected override Guid AttributeGroupId
        {
            get { return GetGUID(); }
        }
    }
}
