using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Resize style of the ribbon.
    /// type - container flags
    /// </summary>
    public enum RibbonResizeStyles
    {
        /// <summary>
        /// No resizing.
        /// </summary>
        None = 0,

        /// <summary>
        /// The widths of the group container will never be changed.
        /// </summary>
        NeverResizeItemWidth = 1 << 1,

        /// <summary>
        /// Text will never be displayed on buttons while been resized.
        /// </summary>
        NeverHideText = 1 << 2,

        /// <summary>
        /// The images of the buttons of the group container will never change their sizes while been resized.
        /// </summary>
        NeverChangeImageSize = 1 << 3,

        /// <summary>
        /// The group container will never be collapsed.
        /// </summary>
        NeverCollapsePanel = 1 << 4,

        /// <summary>
        /// The widths of the group container will never be changed while ribbon is resized.
        /// </summary>
        NeverTrimTitle = 1 << 5,

        /// <summary>
        /// The buttons of the group container will never be made smaller while the ribbon is resized.
        /// </summary>
        NeverCollapseItem = 1 << 6,
        NoFlow = 1 << 7,
        NoShowLabel = 1 << 8,
        WhenFull = 1 << 9,
        WhenUser = 1 << 10
    }

}
