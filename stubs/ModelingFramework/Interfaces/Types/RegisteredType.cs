// Stand-in for the modelling framework: one registered type (its factory, version and identifiers).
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
        }

        public RegisteredTypeFactory Factory { get; private set; }
        public Type Type { get; private set; }
        public ulong Version { get; private set; }
        public Guid GlobalTypeIdentifier { get; private set; }
        public uint FactoryTypeIdentifier { get; private set; }
    }
}
