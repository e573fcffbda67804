using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    /// <summary>
    /// Definition for the file storage object table storage versions
    /// </summary>
    public enum StorageObjectTableStorageVersions
    {
        /// <summary>
        /// Only one layout exists so far.
        /// </summary>
        Initial     = 0,
        Current     = Initial
    }
}
