// Stand-in for the modelling framework: the object the storage creates for a type no plug-in knows; it keeps
// the saved bytes and saved type so that the object is written back unchanged.
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageObjectZombie : StorageObject, IStorageObjectZombie
    {
        public StorageObjectZombie(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public bool Zombied { get; set; }

        public byte[] ZombiePayload { get; set; }

        public RegisteredType ZombieRegisteredType { get; set; }
    }
}
