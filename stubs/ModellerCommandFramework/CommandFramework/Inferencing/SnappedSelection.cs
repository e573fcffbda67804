// Stand-in for the modeller's command layer: a selection the entity snap produced, with the kinds
// of entity it may snap to and how a source is referenced.
using System;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Inferencing
{
    public class SnappedSelection
    {
        [Flags]
        public enum eEntityType
        {
            HALF_PLANE = 1 << 0,
            SURFACE_X_AXIS = 1 << 1,
            SURFACE_Y_AXIS = 1 << 2,
            SURFACE_NORMAL = 1 << 3,
        }

        public enum eSnapReferenceType
        {
            SNAP_TO_ENTITY,
        }
    }
}
