// Stand-in for the modelling framework: a plug-in's factory for the types it registers.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    public abstract class RegisteredTypeFactory
    {
        public abstract Guid UniqueIdentifier { get; }

        public abstract RegisteredTypes RegisteredTypes { get; }

        public abstract object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context);
    }
}
