namespace PriveRo.LidarAccessAPI.LidarGridGenerator
{
    /// <summary>
    /// Enumeration defines proper interpolation mode in grid generation process.
    /// </summary>
    public enum InterpolationMode
    {
        /// <summary>
        /// Use nearest method for interpolation.
        /// </summary>
        Nearest = 0,
        /// <summary>
        /// First point core type method.
        /// </summary>
        NormalCore = 1,
        /// <summary>
        /// Square distance type method.
        /// </summary>
        SquareDistance = 2,
        /// <summary>
        /// First point core smoothing type method.
        /// </summary>
        NormalCoreSmooth = 3,
        /// <summary>
        /// Square distance smoothing type method.
        /// </summary>
        SquareDistanceSmooth = 4
    }
}
