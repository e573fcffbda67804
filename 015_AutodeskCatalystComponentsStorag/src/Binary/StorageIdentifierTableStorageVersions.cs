/*
 * Lists the identifier table's stored format versions. Only Initial exists, so Current is 0.
 */
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.IO;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    public enum StorageIdentifierTableStorageVersions
    {
        Initial     = 0,
        Current     = Initial,
    }
}
