using System;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies the standard items of the application menu.
    /// </summary>
    [Flags]
    public enum ApplicationMenuStandardItems : uint
    {
        /// <summary>
        /// Specifies the new item.
        /// </summary>
        New = 1 << 0,
        /// <summary>
        /// Specifies the open item.
        /// </summary>
        Open = 1 << 1,
        /// <summary>
        /// Specifies the separator after open item.
        /// </summary>
        SeparatorOne = 1 << 2,

        /// <summary>
        /// Specifies the save item.
        /// </summary>
        Save = 1 << 3,
        /// <summary>
        /// Specifies the save as item.
        /// </summary>
        SaveAs = 1 << 4,
        /// <summary>
        /// Specifies the separator after save as item.
        /// </summary>
        SeparatorTwo = 1 << 5,

        /// <summary>
        /// Specifies the close item.
        /// </summary>
        Close = 1 << 6,

        /// <summary>
        /// Default value of the application. Specifies all items.
        /// </summary>
        All = 127,
        /// <summary>
        /// Specifies none items.
        /// </summary>
        None = 1 << 7
    }
}
