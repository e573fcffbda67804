// Stand-in for the modelling framework: the modes of one save or load.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    [Flags]
    public enum StorageContextFlags
    {
        None = 0,
        FullLoad = 4,
        DontLoadEmbedded = 8,
        MigrationRequired = 16,
    }
}
