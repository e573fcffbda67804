// Stand-in for the modelling framework: the framework's own registered types, the StorageObject base
// class and the identified one (their fields are saved under PushBase), the rendering style base and the zombie that keeps objects of unknown types.
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectFactory : RegisteredTypeFactory
    {
        public static readonly StorageObjectFactory Instance = new StorageObjectFactory();

        private const uint kStorageObject = 1;
        private const uint kStorageObjectZombie = 2;
        private const uint kRenderingStyle = 3;
        private const uint kStorageObjectIdentified = 4;

        private readonly RegisteredTypes mRegisteredTypes = new RegisteredTypes();

        private StorageObjectFactory()
        {
            mRegisteredTypes.Register(this, typeof(StorageObject), 0, new Guid("5b1d3f1e-6a0c-4c56-9a55-0f0cfa1a7c01"), kStorageObject);
            mRegisteredTypes.Register(this, typeof(StorageObjectZombie), 0, new Guid("5b1d3f1e-6a0c-4c56-9a55-0f0cfa1a7c02"), kStorageObjectZombie).TypeFlags = RegisteredTypeFlags.Zombie;
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Framework.Objects.RenderingStyle), 0, new Guid("5b1d3f1e-6a0c-4c56-9a55-0f0cfa1a7c03"), kRenderingStyle);
            mRegisteredTypes.Register(this, typeof(StorageObjectIdentified), 0, new Guid("5b1d3f1e-6a0c-4c56-9a55-0f0cfa1a7c04"), kStorageObjectIdentified);
        }

        public override Guid UniqueIdentifier
        {
            get { return new Guid("5b1d3f1e-6a0c-4c56-9a55-0f0cfa1a7c00"); }
        }

        public override RegisteredTypes RegisteredTypes
        {
            get { return mRegisteredTypes; }
        }

        public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
        {
            return registeredType.FactoryTypeIdentifier == kStorageObjectZombie ? new StorageObjectZombie(context) : null;
        }
    }
}
