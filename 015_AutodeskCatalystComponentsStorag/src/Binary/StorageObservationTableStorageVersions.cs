/*
 * Lists the observation table's stored format versions. Only Initial exists, so Current is also 0.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    public enum StorageObservationTableStorageVersions
    {
        Initial     = 0,
        Current     = Initial
    }
}
