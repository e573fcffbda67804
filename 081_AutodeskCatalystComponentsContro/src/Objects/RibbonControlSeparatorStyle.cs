using System;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies the application style of the delimiter.
    /// </summary>
    public enum RibbonControlSeparatorStyle
    {
        /// <summary>
        /// Specifies nothing to display as a delimiter.
        /// </summary>
        [Obsolete("Use Line")]
        None,

        /// <summary>
        /// Specifies a line to display as a delimiter.
        /// </summary>
        Line = 0,

        /// <summary>
        /// Specifies a space to display as a delimiter.
        /// </summary>
        Spacer = 1,

        /// <summary>
        /// Specifies an invisible delimiter.
        /// </summary>
        Invisible = 2,
        NoSeparator = 3,
        Horizontal = 4,
        Vertical = 5,
        BoldLine = 6,
        Medium = 7,
        Long = 8
    }
}
