namespace Autodesk.Catalyst.Components.Storage.Binary
{
    /// <summary>
    /// The file format versions as numbers, to compare with the version read from a file header.
    /// </summary>
    internal static class StorageVersion
    {
        public const uint V_0006 = (uint)StorageFormatVersions.PropertyOverrideAdded;
        public const uint V_0007 = (uint)StorageFormatVersions.PropertyDisplayName;
        public const uint V_0011 = (uint)StorageFormatVersions.PropertyAllowPublish;
    }
}
