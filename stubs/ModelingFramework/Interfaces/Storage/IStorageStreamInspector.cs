// Stand-in for the modelling framework: a read-only view of one stream of a storage, for tools.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageStreamInspector
    {
        StreamInspectionRecord[] Streams { get; }
        Tree<MarkerInspectionRecord> Markers { get; }
    }
}
