// Stand-in for the modelling framework: a selection made on an item of a heads-up display (the path
// ends at the item).
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HeadsUpDisplaySelection : Selection
    {
        public HeadsUpDisplaySelection(PathedObject pathedObject)
            : base(pathedObject)
        {
        }
    }
}
