// Stand-in for the modelling framework: a storage's identifiers of its objects.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageProviderIdentifiers
    {
        void AcquireIdentification(IStorageObjectIdentified identifiedObject);

        void RecycleIdentification(uint uniqueIdentifier);

        bool GetIdentificationFromUniqueIdentifier(uint uniqueIdentifier, out StorageObjectIdentificationRecord result);

        IStorageObjectIdentified GetObjectFromUniqueIdentifier(uint uniqueIdentifier);
    }
}
