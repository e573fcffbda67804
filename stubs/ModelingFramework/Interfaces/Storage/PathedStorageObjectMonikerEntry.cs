// Stand-in for the modelling framework: one step of a moniker: an import and an object identifier in it.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public struct PathedStorageObjectMonikerEntry
    {
        public uint ImportIdentifier;
        public StorageObjectIdentificationRecord ObjectIdentifier;
    }
}
