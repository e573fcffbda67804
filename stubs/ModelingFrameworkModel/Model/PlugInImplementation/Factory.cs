// Stand-in for the modelling framework's model layer: the factory of its stored types (a component definition, which
// a body's storage writes as the body's owner), handed to the host with the host's own plug-in.
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Model.PlugInImplementation
{
    public class Factory : RegisteredTypeFactory
    {
        public static readonly Factory Instance = new Factory();

        private readonly RegisteredTypes mRegisteredTypes = new RegisteredTypes();

        private Factory()
        {
            mRegisteredTypes.Register(this, typeof(ComponentDefinition), 0, new Guid("{3E8B5C21-7D94-4A6F-B0C3-9F21D7E64A18}"), 1);
        }

        public override Guid UniqueIdentifier
        {
            get { return new Guid("{3E8B5C21-7D94-4A6F-B0C3-9F21D7E64A17}"); }
        }

        public override RegisteredTypes RegisteredTypes
        {
            get { return mRegisteredTypes; }
        }

        public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
        {
            return new ComponentDefinition(context);
        }
    }
}
