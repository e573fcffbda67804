namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies the standard size for ribbon image
    /// </summary>
    /// <remarks>
    /// <para>
    /// Ribbon item that provides a <see cref="RibbonImageSize"/> property can change thie size.
    /// Set to <see cref="RibbonImageSize.Standard"/>, the image will be displayed as small one. For example, the size maybe 16*16.
    /// Set to <see cref="RibbonImageSize.Large"/>, the large image will be displayed. For example, the size maybe 32*32.
    /// </para>
    /// </remarks>
    public enum RibbonImageSize
    {
        /// <summary>
        /// Specifies small image size.
        /// </summary>
        Standard,
        /// <summary>
        /// Specifies large image size.
        /// </summary>
        Large,
        Small = Standard,
        Medium
    }
}
