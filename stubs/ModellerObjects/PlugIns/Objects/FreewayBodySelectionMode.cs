// Stand-in for the modeller's object model: the selection mode that selects whole bodies.
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayBodySelectionMode : SelectionMode
    {
        public static readonly FreewayBodySelectionMode Instance = new FreewayBodySelectionMode();
    }
}
