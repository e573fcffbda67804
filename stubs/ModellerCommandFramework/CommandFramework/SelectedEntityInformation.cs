// Stand-in for the modeller's command layer: what a selection state knows about one picked entity.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectedEntityInformation
    {
        public SelectedEntityInformation(PathedObject pathedObject)
        {
            mPathedObject = pathedObject;
        }

        public PathedObject mPathedObject;
    }
}
