/*
 * Holds the bitmaps that shape classes use as their small and large icons. Each bitmap is read
 * once from the Resource properties into an internal static field. Constructors such as those of
 * BlankArrow, MediumDot, SmallDot, Hexagon and Slot assign these fields, so every instance of a
 * shape shares the same Bitmap object. The class is abstract with a protected constructor, so it
 * only serves as a holder for these static fields.
 */
using System.Drawing;

namespace Autodesk.Catalyst.Components.Shapes.PlugIn
{
    abstract class Statics
    {
        protected Statics()
        {
        }

        #region Bitmaps
        /// <summary>
        /// Static initializers read each resource when the class is first initialized. Field names
        /// do not always match resource names: FilledArrowHalfOne, for example, reads
        /// FilledHalfArrowOne.
        /// </summary>
        internal static Bitmap Datum45Blank = Properties.Resource.Datum45Blank;
        internal static Bitmap Datum45Filled = Properties.Resource.Datum45Filled;
        internal static Bitmap Datum60Blank = Properties.Resource.Datum60Blank;
        internal static Bitmap Datum60Filled = Properties.Resource.Datum60Filled;
        internal static Bitmap BlankArrow = Properties.Resource.BlankArrow;
        internal static Bitmap CircleArrow = Properties.Resource.CircleArrow;
        internal static Bitmap ClosedArrow = Properties.Resource.ClosedArrow;
        internal static Bitmap FilledArrow = Properties.Resource.FilledArrow;
        internal static Bitmap FilledArrowHalfOne = Properties.Resource.FilledHalfArrowOne;
        internal static Bitmap FilledArrowHalfTwo = Properties.Resource.FilledHalfArrowTwo;
        internal static Bitmap Flared = Properties.Resource.Flared;
        internal static Bitmap FlaredHalfOne = Properties.Resource.FlaredHalfOne;
        internal static Bitmap FlaredHalfTwo = Properties.Resource.FlaredHalfTwo;
        internal static Bitmap LargeDot = Properties.Resource.LargeDot;
        internal static Bitmap MediumDot = Properties.Resource.MediumDot;
        internal static Bitmap SmallDot = Properties.Resource.SmallDot;
        internal static Bitmap None = Properties.Resource.None;
        internal static Bitmap ObliqueOne = Properties.Resource.ObliqueOne;
        internal static Bitmap ObliqueTwo = Properties.Resource.ObliqueTwo;
        internal static Bitmap OpenArrow = Properties.Resource.OpenArrow;
        internal static Bitmap Origin = Properties.Resource.Origin;
        internal static Bitmap ThickLine = Properties.Resource.ThickLine;

        // PMI Shapes
        internal static Bitmap CircleShape = Properties.Resource.CircleShape;
        /// <summary>
        /// These fields back the base shapes; Hexagon and Slot take Hexagon and SlotShape from
        /// here, while the arrowheads use the fields above.
        /// </summary>
        internal static Bitmap EllipseShape = Properties.Resource.EllipseShape;
        internal static Bitmap Hexagon = Properties.Resource.Hexagon;
        internal static Bitmap SquareShape = Properties.Resource.SquareShape;
        internal static Bitmap RhombusShape = Properties.Resource.RhombusShape;
        internal static Bitmap SlotShape = Properties.Resource.SlotShape;
        #endregion
    }
}
