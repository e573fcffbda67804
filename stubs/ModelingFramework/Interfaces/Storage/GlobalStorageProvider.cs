// Stand-in for the modelling framework: the storage of the application's global objects (none is open here).
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public static class GlobalStorageProvider
    {
        public static IStorageProvider Instance { get; set; }
    }
}
