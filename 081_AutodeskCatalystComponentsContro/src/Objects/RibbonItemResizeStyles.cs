namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Resize style of the ribbon control.
    /// </summary>
    public enum RibbonItemResizeStyles
    {
        /// <summary>
        /// Specifies no resizing.
        /// </summary>
        NoResize = 0,

        /// <summary>
        /// Specifies the button/widget can change its size.
        /// type - control flags
        /// The text as well as image of the control can be hidden.
        /// </summary>
        ChangeSize = 1 << 0,

        /// <summary>
        /// Specifies the text can be hidden.
        /// type - control flags
        /// the button/widget can display its text.
        /// </summary>
        HideText = 1 << 1,

        /// <summary>
        /// Specifies the container can be resized.
        /// type - container flags
        /// the button/widget(s) in container will never be resized.
        /// </summary>
        ResizeWidth = 1 << 2,

        /// <summary>
        /// Specifies the container can be collapsed.
        /// type - container flags
        /// the container will never be collapsed.
        /// </summary>
        Collapse = 1 << 4,
        RowFixed = 1 << 5
    }
}
