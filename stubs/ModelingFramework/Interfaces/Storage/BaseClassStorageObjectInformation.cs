// Stand-in for the modelling framework: the object being saved or loaded, seen as its base class while the
// base class fields are processed.
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class BaseClassStorageObjectInformation : StorageObjectInformation
    {
        public BaseClassStorageObjectInformation(IStorageObject storageObject, RegisteredType registeredType, Type baseType)
            : base(storageObject, registeredType)
        {
            BaseType = baseType;
        }

        public Type BaseType { get; private set; }
    }
}
