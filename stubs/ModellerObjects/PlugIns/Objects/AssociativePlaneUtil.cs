// Stand-in for the modeller's object model: helpers for the planes annotations are placed on.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class AssociativePlaneUtil
    {
        /// <summary>Orders a line's two end points the same way for every line (by x, then y, then z),
        /// so planes built from them come out alike.</summary>
        public static void SwapPoints(ref Point3d point1, ref Point3d point2)
        {
            if (point1.x > point2.x || (point1.x == point2.x && (point1.y > point2.y || (point1.y == point2.y && point1.z > point2.z))))
            {
                Point3d temp = point1;
                point1 = point2;
                point2 = temp;
            }
        }
    }
}
