// Stand-in for the modelling framework: what a factory gets when the storage creates an object.
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectActivationContext : IRegisteredTypeActivationContext
    {
        ushort Type { get; }

        IStorageProvider StorageProvider { get; }
    }
}
