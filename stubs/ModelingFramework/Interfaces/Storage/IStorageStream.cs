// Stand-in for the modelling framework: the field-by-field stream a stored object saves to and
// loads from (implemented by the storage part's StorageStream).
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageStream
    {
        void PushBase(string identifier);
        void PopBase();

        void SaveBoolean(string identifier, bool value);
        void SaveByte(string identifier, byte value);
        void SaveSize(string identifier, Size value);
        void SaveEntity2dList(string identifier, List<Entity2d> value);
        void SaveStorageObject<T>(string identifier, T value) where T : class;
        void SaveListHandles<V>(string identifier, List<StorageObjectHandle<V>> value) where V : class;

        void LoadBoolean(string identifier, out bool value);
        void LoadByte(string identifier, out byte value);
        void LoadSize(string identifier, out Size value);
        void LoadEntity2dList(string identifier, out List<Entity2d> target);
        void LoadStorageObject<T>(string identifier, out T value) where T : class;
        void LoadListHandles<V>(string identifier, out List<StorageObjectHandle<V>> target) where V : class;
    }
}
