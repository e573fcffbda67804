// Stand-in for the modelling framework: brings a loaded object of an older saved version up to date.
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public abstract class Migrator
    {
        public abstract void Migrate(IStorageObject storageObject);
    }
}
