namespace PriveRo.LidarAccessAPI.Core
{
    /// <summary>
    /// Defines raster type.
    /// </summary>
    public enum RasterType
    {
        /// <summary>
        /// Unknown type.
        /// </summary>
        Unknown,
        /// <summary>
        /// Attribute type of float type.
        /// </summary>
        AttributeFloat,
        /// <summary>
        /// Imaga type of RGBA color type.
        /// </summary>
        ImageRGBA,
        /// <summary>
        /// Image of GrayScale color type.
        /// </summary>
        ImageGrayScale
    }
}
