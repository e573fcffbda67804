// Stand-in for the modeller's object model: the settings of an assembly constraint.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyData
    {
        /// <summary>Whether the constraint is being dragged into place.</summary>
        public bool Dragging { get; set; }

        /// <summary>Whether its geometry was picked by snapping.</summary>
        public bool SnapSelection { get; set; }

        /// <summary>How the two constrained geometries face each other. The callers spell the
        /// values in several ways; each spelling names one of the two senses.</summary>
        public enum AssySenseType
        {
            SENSE_SAME,
            SENSE_OPPOSITE,
            Flush = SENSE_SAME,
            FLUSH = SENSE_SAME,
            kSenseFlush = SENSE_SAME,
            AST_Flush = SENSE_SAME,
            Mate = SENSE_OPPOSITE,
            MATE = SENSE_OPPOSITE,
            kSenseMate = SENSE_OPPOSITE,
            NegAligned = SENSE_OPPOSITE,
        }

        /// <summary>The constraint's sense.</summary>
        public AssySenseType AssySense { get; set; }

        private Autodesk.Catalyst.Components.Core.Math.Point3d mPickPoint1;
        private Autodesk.Catalyst.Components.Core.Math.Point3d mPickPoint2;

        /// <summary>The points the two geometries were picked at (the constraint's glyph sits there).</summary>
        public void SetPickPoints(Autodesk.Catalyst.Components.Core.Math.Point3d pickPoint1, Autodesk.Catalyst.Components.Core.Math.Point3d pickPoint2)
        {
            mPickPoint1 = pickPoint1;
            mPickPoint2 = pickPoint2;
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d GetPickPoint1()
        {
            return mPickPoint1;
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d GetPickPoint2()
        {
            return mPickPoint2;
        }
    }
}
