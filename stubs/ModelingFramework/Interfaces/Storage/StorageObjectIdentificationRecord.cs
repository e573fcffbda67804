// Stand-in for the modelling framework: the identifier of a stored object and its version.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public struct StorageObjectIdentificationRecord
    {
        public uint UniqueIdentifier;
        public uint VersionIdentifier;
    }
}
