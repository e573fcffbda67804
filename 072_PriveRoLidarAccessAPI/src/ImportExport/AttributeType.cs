namespace PriveRo.LidarAccessAPI.ImportExport
{
    /// <summary>
    /// Defines imapctLas attribute types.
    /// </summary>
    public enum AttributeType
    {
        /// <summary>
        /// RGB attribute type value.
        /// </summary>
        RGB =
            0,
        /// <summary>
        /// 32 bits attribute type value.
        /// </summary>
        Bits32 =
            1,
        /// <summary>
        /// 16 bits attribute type value.
        /// </summary>
        Bits16 =
            2
    }
}
