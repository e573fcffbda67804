// Stand-in for the modelling framework: a reference to an object through a moniker, kept with the
// storage it is resolved from.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class TypedPathedStorageObject<T> where T : class, IStorageObjectIdentified
    {
        public TypedPathedStorageObject(IStorageProvider storageProvider, PathedStorageObjectMoniker moniker)
        {
            StorageProvider = storageProvider;
            Moniker = moniker;
        }

        public IStorageProvider StorageProvider { get; private set; }

        public PathedStorageObjectMoniker Moniker { get; private set; }
    }
}
