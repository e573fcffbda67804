/*
 * Bit flags naming kinds of traversal; All combines only Rendering, Picking and Bounds, leaving
 * the four later flags out.
 */
using System;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    [Flags]
    public enum TraversalFlags : byte
    {
        None        = 0,

        Rendering   = (1 << 0),
        Picking     = (1 << 1),
        Bounds      = (1 << 2),
        ProximityTraversal = (1 << 3),
        Aggregate   = (1 << 4),
        Trim        = (1 << 5),
        PathOverride = (1 << 6),

        All         = Rendering | Picking | Bounds,
    }
}
