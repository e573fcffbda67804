namespace PriveRo.LidarAccessAPI.LidarGridGenerator
{
    /// <summary>
    /// Enumeration defines style of shading in grid generation process.
    /// </summary>
    public enum StyleMode
    {
        /// <summary>
        /// Basic style nearest.
        /// </summary>
        Nearest = 0,
        /// <summary>
        /// Bilinear type style.
        /// </summary>
        Bilinear = 1
    }
}
