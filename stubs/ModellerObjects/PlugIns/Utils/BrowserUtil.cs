// Stand-in for the modeller's browser helpers: where a dropped or pasted object goes relative to
// the node it is dropped on.
namespace Autodesk.Catalyst.Freeway.PlugIns.Utils
{
    public static class BrowserUtil
    {
        /// <summary>Where a dropped or pasted object goes: onto (into) the target, before or after it, or at no
        /// known place (a paste with no drop point goes into the target, after what it holds). The parts name one
        /// position by several spellings (the browser's drag the DropPosition- names, each request its own): those
        /// are the same values, as their callers pair them (the paste of instances leaves ON and UNKNOWN in the
        /// target, its request AT_TARGET and AFTER_TARGET, the body pastes kInFamily and kNone, the mesh paste
        /// DROP_POINT_POSITION_INTERMEDIATE and _ON_TOP_LEVEL_NODE, the instance copy's redo Within and None).</summary>
        public enum DropPointPosition
        {
            UNKNOWN,
            ON,
            Before,
            After,
            None = UNKNOWN,
            kNone = UNKNOWN,
            UnknownLocation = UNKNOWN,
            DropPositionInvalid = UNKNOWN,
            AFTER_TARGET = UNKNOWN,
            DROP_POINT_POSITION_ON_TOP_LEVEL_NODE = UNKNOWN,
            /// <summary>The ribbon's paste: onto the selected (or active) component.</summary>
            CurrentSelection = ON,
            OnTo = ON,
            Onto = ON,
            Into = ON,
            INSIDE = ON,
            dpInside = ON,
            DropPositionInside = ON,
            FPP_IN = ON,
            Within = ON,
            AT_TARGET = ON,
            kInFamily = ON,
            DROP_POINT_POSITION_INTERMEDIATE = ON,
            BEFORE = Before,
            eBefore = Before,
            DropPositionBefore = Before,
            DropPositionAfter = After,
            Below = After,
            Tail = After,
            /// <summary>After the last entry.</summary>
            Last = After,
        }
    }
}
