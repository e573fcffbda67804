/*
 * Declares what every pool entry exposes: whether it is used or saved, its numeric identifier, and
 * how it writes itself and reads itself back for a given format version.
 */
using System.IO;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Base
{
    internal interface IPoolEntry
    {
        bool Used { get; }
        bool Saved { get; }

        uint Identifier { get; } 

        void Save(BinaryWriter writer);

        /// <summary>
        /// The version argument lets an entry choose which field layout to read.
        /// </summary>
        void Load(BinaryReader reader, ulong fileVersion);
    }
}

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    public enum StoragePoolStorageVersions
    {
        Initial     = 0,
        Current     = Initial
    }
}
