// Stand-in for the modelling framework: handed to StorageObject.Save/Load by the storage.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageContext
    {
        IStorageStream CurrentStream { get; }
        StorageObjectInformation CurrentObject { get; }

        IStorageProvider Provider { get; }
        StorageProviderDescriptor Descriptor { get; }
        StorageContextFlags Flags { get; set; }
        IDocument CurrentDocument { get; }
        /// <summary>The read or write position in the storage's stream.</summary>
        uint CurrentPosition { get; set; }
        uint PushedStorageObjects { get; }
        Dictionary<uint, IStorageObjectIdentified> ObjectReplacements { get; set; }

        void PushStorageObject(StorageObjectInformation info);
        void PopStorageObject();
        void RequiresMigration(Migrator migrationRequired);
    }
}
