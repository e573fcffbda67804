// Stand-in for the modelling framework's model layer: a selection in a model window, with the
// display pick it was made from.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelSelection : Autodesk.Catalyst.Components.Framework.Selections.Selection
    {
        public ModelSelection(PathedObject pathedObject, PickItem pickItem)
            : base(pathedObject)
        {
            PickItem = pickItem;
        }

        public PickItem PickItem { get; private set; }

        /// <summary>Everything the pick that made the selection found under the cursor (set by the picker), or null.</summary>
        public PickList PickList { get; set; }
    
        public ModelSelection(Autodesk.Catalyst.Components.Framework.Selections.SelectionContext context, PathedObject pathedObject, PickItem pickItem)
            : this(context as Autodesk.Catalyst.Components.Framework.Selections.DefaultSelectionContext, pathedObject, pickItem)
        {
        }

        public ModelSelection(Autodesk.Catalyst.Components.Framework.Selections.DefaultSelectionContext context, PathedObject pathedObject, PickItem pickItem)
            : base(context, pathedObject)
        {
            PickItem = pickItem;
        }
}
}
