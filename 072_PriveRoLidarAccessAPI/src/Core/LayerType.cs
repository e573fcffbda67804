namespace PriveRo.LidarAccessAPI.Core
{
    /// <summary>
    /// Defines the type of layer.
    /// </summary>
    public enum LayerType
    {
        /// <summary>
        /// Unknown layer type.
        /// </summary>
        Unknown,
        /// <summary>
        /// Vector layer type.
        /// </summary>
        Vector,
        /// <summary>
        /// Raster layer type.
        /// </summary>
        Raster
    }
}
