namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Defines the resize style for a row panel.
    /// </summary>
    public enum RibbonRowPanelResizeStyle
    {
        /// <summary>
        /// There is no restrictions for resizing the row panel.
        /// </summary>
        None,

        /// <summary>
        /// This style indicates that the row panel will never hide the text of controls for narrow width.
        /// </summary>
        NeverHideText,

        /// <summary>
        /// This style indicates that the row panel will never wrap controls for narrow width.
        /// </summary>
        NeverWrap,

        /// <summary>
        /// This style indicates that the row panel will never shrink the controls for narrow width.
        /// </summary>
        NeverShrink,

        /// <summary>
        /// There will be no resizing, the row panel will cover area to display all of its controls
        /// </summary>
        NoResize
    }
}
