// Stand-in for the modeller's browser helpers: where a dropped or pasted object goes relative to
// the node it is dropped on.
namespace Autodesk.Catalyst.Freeway.PlugIns.Utils
{
    public static class BrowserUtil
    {
        public enum DropPointPosition
        {
            Below,
            AFTER_TARGET,
            AT_TARGET,
            After,
            Before,
            DROP_POINT_POSITION_INTERMEDIATE,
            DROP_POINT_POSITION_ON_TOP_LEVEL_NODE,
            INSIDE,
            None,
            Tail,
            Within,
            dpInside,
            eBefore,
            kInFamily,
            kNone,
            BEFORE,
            DropPositionAfter,
            DropPositionBefore,
            DropPositionInside,
            DropPositionInvalid,
            Into,
            UnknownLocation,
            FPP_IN,
            CurrentSelection,
            OnTo,
            Onto,
            ON,
            UNKNOWN,
            /// <summary>After the last entry.</summary>
            Last,
        }
    }
}
