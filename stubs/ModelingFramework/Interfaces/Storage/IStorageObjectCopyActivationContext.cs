// Stand-in for the modelling framework: the activation context of a copy between storages.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectCopyActivationContext : IStorageObjectActivationContext
    {
    }
}
