// Stand-in for the modelling framework: where a storage lives.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public abstract class StorageProviderDescriptor
    {
    }
}
