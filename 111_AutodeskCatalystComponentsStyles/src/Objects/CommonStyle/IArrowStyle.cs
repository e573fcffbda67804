/*
 * Declares an arrow style contract that extends IStyle with a shape and a size, integer-backed
 * enums for those choices, and bit flags for text style changes.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Style;

namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
    public interface IArrowStyle : IStyle
    {
        ArrowType ArrowType { get; set; }
        ArrowSize ArrowSize { get; set; }
    }

    public enum ArrowType : Int32
    {
        ClosedTriangle = 0,
        OpenTriangle = 1,
        Slash = 2,
        Dot = 3,
        None = 4
    }

    public enum ArrowSize : Int32
    {
        Small = 0,
        Middle = 1,
        Large = 2,
    }

    /// <summary>
    /// Each flag is one bit, so changes can be OR-ed; kAll sets the low 24 bits.
    /// </summary>
    public enum StyleUpdatedFlag : int
    {
        kNone = 0,
        kFontSize = 1 << 0,
        kFontFamily = 1 << 1,
        kFontColor = 1 << 2,
        kFontFormat = 1 << 3,
        kVerticalAlign = 1 << 4,
        kHorizontalAlign = 1 << 5,
        kAll = 0xFFFFFF
    }
}
