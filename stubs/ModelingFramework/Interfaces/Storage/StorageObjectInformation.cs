// Stand-in for the modelling framework: what the storage knows of the object being loaded.
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectInformation
    {
        public StorageObjectInformation()
        {
        }

        public StorageObjectInformation(IStorageObject storageObject, RegisteredType registeredType)
        {
            StorageObject = storageObject;
            // An object of a type no factory knows is kept as the framework's zombie type.
            if (registeredType == null && storageObject != null)
                registeredType = Singletons.RegisteredTypeManager.Query(storageObject.GetType());
            StorageObjectRegisteredType = registeredType;
            if (registeredType != null)
                StorageObjectVersion = registeredType.Version;
        }

        public IStorageObject StorageObject { get; private set; }

        /// <summary>The registered type as saved (its version is the saved one).</summary>
        public RegisteredType StorageObjectRegisteredType { get; private set; }

        /// <summary>The registered-type version the object was saved with.</summary>
        public ulong StorageObjectVersion { get; set; }

        public bool IsMigrationRequired { get; set; }
    }
}
