// Stand-in for the modelling framework: finds a registered type by its identifier, type name or type
// among the framework's own types and the factories the application's plug-ins handed over.
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    public class RegisteredTypeManager
    {
        private readonly List<RegisteredTypeFactory> mFactories = new List<RegisteredTypeFactory>();

        public RegisteredTypeManager(IEnumerable<RegisteredTypeFactory> factories)
        {
            mFactories.Add(StorageObjectFactory.Instance);
            if (factories != null)
                mFactories.AddRange(factories);
        }

        private RegisteredType Find(Predicate<RegisteredType> match)
        {
            foreach (RegisteredTypeFactory factory in mFactories)
                foreach (RegisteredType registeredType in factory.RegisteredTypes)
                    if (match(registeredType))
                        return registeredType;
            return null;
        }

        public RegisteredType Query(Guid globalTypeIdentifier)
        {
            return Find(r => r.GlobalTypeIdentifier == globalTypeIdentifier);
        }

        public RegisteredType Query(string typeFullName)
        {
            return Find(r => r.FullName == typeFullName);
        }

        public RegisteredType Query(Type type)
        {
            return Find(r => r.Type == type);
        }
    }
}
