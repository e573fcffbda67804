// Stand-in for the modelling framework: why the storage creates an object.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public enum StorageProviderActivationContextType : ushort
    {
        Load,
        Copy,
    }
}
