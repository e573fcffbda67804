// Stand-in for the modelling framework: what the storage knows of the object being loaded.
namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectInformation
    {
        /// <summary>The registered-type version the object was saved with.</summary>
        public ulong StorageObjectVersion { get; set; }
    }
}
