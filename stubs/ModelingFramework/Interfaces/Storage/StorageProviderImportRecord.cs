// Stand-in for the modelling framework: a storage that another storage imports objects from.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public struct StorageProviderImportRecord
    {
        public uint ImportRecordId;
        public Guid StorageProviderIdentifier;
        public uint StorageProviderImports;
        public StorageProviderDescriptor StorageProviderDescriptor;
    }
}
