// Stand-in for the modelling framework: a handle whose target the storage loads on demand.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectHandle
    {
        object Target { get; }

        bool HasTarget { get; }

        void LoadTarget(IStorageProvider provider);
    }
}
