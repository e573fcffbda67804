// Stand-in for the modeller's object model: the selection mode that selects work planes.
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkPlaneSelectionMode : SelectionMode
    {
        public static readonly FreewayWorkPlaneSelectionMode Instance = new FreewayWorkPlaneSelectionMode();
    }
}
