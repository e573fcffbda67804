// Stand-in for the modeller's object model: the settings of an assembly constraint.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyData
    {
        /// <summary>Whether the constraint is being dragged into place.</summary>
        public bool Dragging { get; set; }

        /// <summary>Whether its geometry was picked by snapping.</summary>
        public bool SnapSelection { get; set; }
    }
}
