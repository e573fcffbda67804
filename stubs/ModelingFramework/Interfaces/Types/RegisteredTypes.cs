// Stand-in for the modelling framework: the types one factory registers.
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    public class RegisteredTypes : List<RegisteredType>
    {
        public RegisteredType Register(RegisteredTypeFactory factory, Type type, ulong version, Guid globalTypeIdentifier, uint factoryTypeIdentifier)
        {
            RegisteredType registeredType = new RegisteredType(factory, type, version, globalTypeIdentifier, factoryTypeIdentifier);
            Add(registeredType);
            return registeredType;
        }
    }
}
