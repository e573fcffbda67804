// Stand-in for the modelling framework: a storage kept in a file.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageProviderDescriptorFile : StorageProviderDescriptor
    {
        public StorageProviderDescriptorFile(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; private set; }
    }
}
