// Stand-in for the modelling framework: a storage embedded in its parent's file under its Guid.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageProviderDescriptorEmbeddedChildStorage : StorageProviderDescriptor
    {
        public StorageProviderDescriptorEmbeddedChildStorage(Guid guid, EmbeddedStorageType type)
        {
            Guid = guid;
            Type = type;
        }

        public Guid Guid { get; set; }

        public EmbeddedStorageType Type { get; private set; }
    }
}
