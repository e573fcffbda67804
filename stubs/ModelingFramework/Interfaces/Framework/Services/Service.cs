// Stand-in for the modelling framework: the base of a service a plug-in hands to the application's
// ServiceManager, known by its own id and by the type of service it provides.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Services
{
    public abstract class Service
    {
        public abstract Guid UniqueIdentifier { get; }

        public abstract Guid ServiceType { get; }
    }
}
