// Stand-in for the modelling framework: the storage (document) a stored object is created in.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageProvider
    {
    }
}
