namespace PriveRo.LidarAccessAPI.Merge
{
    /// <summary>
    /// Defines overlap mode.
    /// </summary>
    public enum OverlapMode
    {
        /// <summary>
        /// Defines average value mode.
        /// </summary>
        AverageValue = 0,
        /// <summary>
        /// Defines stamp mode.
        /// </summary>
        Stamp = 2,
        /// <summary>
        /// Defines minimum value mode.
        /// </summary>
        MinimumValue = 3,
        /// <summary>
        /// Defines maximum value mode.
        /// </summary>
        MaximumValue = 4
    }
}
