namespace ConsumerHelpers.Storage
{
    /// <summary>
    /// The format in which the Storage should return its data. Default is XML.
    /// If JSON is requested, a simple string value will be returned instead.
    /// </summary>
    public enum ResponseFormat
    {
        /// <summary>
        /// XML format
        /// </summary>
        Xml,
        /// <summary>
        /// JSON format
        /// </summary>
        Json
    }

    /// <summary>
    /// The type of the item that the Storage should return.
    /// </summary>
    public enum StoredItemType
    {
        /// <summary>
        /// File
        /// </summary>
        File,
        /// <summary>
        /// Folder (directory).
        /// </summary>
        Folder
    }
}
