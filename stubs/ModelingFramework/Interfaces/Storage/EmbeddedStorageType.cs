// Stand-in for the modelling framework: how an embedded storage is kept (stored as a number).
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public enum EmbeddedStorageType : uint
    {
        None,
        InMemory,
    }
}
