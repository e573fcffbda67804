// Stand-in for the modelling framework: an object the storage saves and loads field by field.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObject
    {
        IStorageProvider StorageProvider { get; set; }

        void Save(IStorageContext context);

        void Load(IStorageContext context);
    }
}
