// Stand-in for the modelling framework: a stored object told which loaded objects refer to it.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectLoadObserver
    {
        StorageObjectLoadObserverFlags Flags { get; }

        void InternallyReferencedBy(IStorageObject storageObject);

        void ExternallyReferencedBy(IStorageObject storageObject);
    }
}
