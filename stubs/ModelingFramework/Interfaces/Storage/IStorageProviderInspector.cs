// Stand-in for the modelling framework: a read-only view of a storage's tables, for tools.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageProviderInspector
    {
        StreamInspectionRecord[] Streams { get; }
        ObjectInspectionRecord[] Objects { get; }
        TypeInspectionRecord[] Types { get; }
        Tree<MarkerInspectionRecord> Markers { get; }
        ImportInspectionRecord[] Imports { get; }
        IdentifierInspectionRecord[] Identifiers { get; }
        StorageInspectionRecord[] Storages { get; }

        ObjectInspectionRecord GetObjectInspectionFromMarker(MarkerInspectionRecord marker);
    }
}
