// Stand-in for the modelling framework: a storage kept in memory only.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageProviderDescriptorMemory : StorageProviderDescriptor
    {
    }
}
