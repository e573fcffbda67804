// Stand-in for the modelling framework: a stored object of a type no plug-in knows, kept as its raw bytes.
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectZombie : IStorageObject
    {
        bool Zombied { get; set; }
        byte[] ZombiePayload { get; set; }
        RegisteredType ZombieRegisteredType { get; set; }
    }
}
