/*
 * Declares the flags that a marker table entry can carry, where the only set flag marks an
 * external dependency, and the version numbers for the marker table's stored format.
 */
using System;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Base
{
    [Flags]
    public enum MarkerTableEntryFlags : ushort
    {
        None                = 0,
        ExternalDependency  = 1
    }
}

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    public enum StorageMarkerTableStorageVersions
    {
        Initial     = 0,
        Current     = Initial
    }
}
