// Stand-in for the modeller's object model: the modeller's selection mode when no command sets
// one; it lets through whatever is picked.
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils
{
    public class FreewayDefaultSelectionMode : FilterSelectionMode
    {
        public static readonly FreewayDefaultSelectionMode Instance = new FreewayDefaultSelectionMode();

        public override bool IsAllowed(object pathEntry)
        {
            return true;
        }
    }
}
