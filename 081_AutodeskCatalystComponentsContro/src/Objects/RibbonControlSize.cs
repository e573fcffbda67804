namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies the standard size for ribbon controls
    /// </summary>
    /// <remarks>
    /// <para>
    /// Ribbon item that provides a <see cref="RibbonControlSize"/> property can change its size.
    /// Set to <see cref="RibbonControlSize.Standard"/>, the control display as a normal size control. For example, a button is normal to display button and text.
    /// Set to <see cref="RibbonControlSize.Large"/>, the control may be resized as a larger control, for example, the text will be hidden for button to leave place for image.
    /// </para>
    /// </remarks>
    public enum RibbonControlSize
    {
        /// <summary>
        /// Standard size.
        /// </summary>
        Standard,
        /// <summary>
        /// Larger size.
        /// </summary>
        Large,
        Small,
        Medium,
        LargeButton = Large,
        MediumButton = Medium,
        RibbonControlSizeLarge = Large,
        RibbonControlSizeRegular = Standard,
        Normal = Standard
    }

}
