// Stand-in for the modelling framework: one registered type (its factory, version and identifiers).
// A storage also makes one from a type's saved description (a type no factory knows, a "zombie"),
// and one for an older saved version of a known type, which then needs migrating.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    public class RegisteredType
    {
        public RegisteredType(RegisteredTypeFactory factory, Type type, ulong version, Guid globalTypeIdentifier, uint factoryTypeIdentifier)
        {
            Factory = factory;
            Type = type;
            Version = version;
            GlobalTypeIdentifier = globalTypeIdentifier;
            FactoryTypeIdentifier = factoryTypeIdentifier;
            FactoryIdentifier = factory.UniqueIdentifier;
            FullName = type.FullName;
        }

        public RegisteredType(RegisteredTypeFlags typeFlags, ulong version, Guid factoryIdentifier, Guid globalTypeIdentifier, uint factoryTypeIdentifier, string fullName)
        {
            TypeFlags = typeFlags;
            Version = version;
            FactoryIdentifier = factoryIdentifier;
            GlobalTypeIdentifier = globalTypeIdentifier;
            FactoryTypeIdentifier = factoryTypeIdentifier;
            FullName = fullName;
        }

        /// <summary>The known type as saved with an older version.</summary>
        public RegisteredType(RegisteredType current, ulong version)
        {
            Factory = current.Factory;
            Type = current.Type;
            Version = version;
            GlobalTypeIdentifier = current.GlobalTypeIdentifier;
            FactoryTypeIdentifier = current.FactoryTypeIdentifier;
            FactoryIdentifier = current.FactoryIdentifier;
            FullName = current.FullName;
            TypeFlags = current.TypeFlags;
            IsMigrationRequired = version < current.Version;
        }

        public RegisteredTypeFactory Factory { get; private set; }
        public Type Type { get; private set; }
        public ulong Version { get; private set; }
        public Guid GlobalTypeIdentifier { get; private set; }
        public uint FactoryTypeIdentifier { get; private set; }
        public Guid FactoryIdentifier { get; private set; }
        public string FullName { get; private set; }
        public RegisteredTypeFlags TypeFlags { get; set; }
        public bool IsMigrationRequired { get; private set; }
    }
}
