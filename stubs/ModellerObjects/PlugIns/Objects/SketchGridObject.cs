// Stand-in for the modeller's object model: a sketch's grid as the glyphs see it (shown, previewed,
// locked; its spacing stepped to the previous or next grid; where its glyphs stand). The glyph commands
// are named by the constants.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public abstract class SketchGridObject
    {
        public const string mPreviousGrid = "SketchGridPrevious";
        public const string mNextGrid = "SketchGridNext";
        public const string mLockGrid = "SketchGridLock";
        public const string mUnLockGrid = "SketchGridUnLock";

        public enum ToggleGridsMode
        {
            Previous,
            Next
        }

        /// <summary>Shown as a preview only.</summary>
        public bool Preview { get; set; }

        public bool LockingGrid { get; private set; }

        public bool Visible { get; set; } = true;

        /// <summary>The grid's spacing; the previous grid has half of it, the next twice.</summary>
        public double Spacing { get; private set; } = 1.0;

        public void ToggleGrid(ToggleGridsMode mode)
        {
            Spacing = mode == ToggleGridsMode.Next ? Spacing * 2.0 : Spacing / 2.0;
        }

        public void LockGrid(bool lockGrid)
        {
            LockingGrid = lockGrid;
        }

        /// <summary>Where the grid's glyph of the index (1, 2, ...) stands.</summary>
        public abstract Point3d Glyph3DPositionForIndex(int index);
    }
}
