namespace PriveRo.LidarAccessAPI.ImportExport
{
    /// <summary>
    /// Defines ASCII exports types.
    /// </summary>
    public enum ExportASCIITypeRecord
    {
        /// <summary>
        /// XYZ data.
        /// </summary>
        XYZ =
            0,
        /// <summary>
        /// XYZI data.
        /// </summary>
        XYZI =
            1,
        /// <summary>
        /// XYZRGB data.
        /// </summary>
        XYZRGB =
            2,
        /// <summary>
        /// XYZIRGB data.
        /// </summary>
        XYZIRGB =
            3
    }
}
