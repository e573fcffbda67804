using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс Object3DNet — базовый класс объектов для представления графических векторных
    /// трехмерных объектов (точка, линия, полигон) и объекты иного рода, имеющих графический
    /// векторный 3D контекст — изображение, 3D снимок, выделение других объектов, объект задел на 3DDXF 
    /// DataContract
    /// </summary>
    [DataContract]
    public abstract class Object3DNet : Object2DNet
    {
        /// <summary>
        /// Координаты ограничивающей рамки данных - данные трехмерные
        /// DataContract
        /// </summary>
        [DataMember]
        public Box3DNet Extent3D;

        /// <summary>
        /// Hands the 3D box to the base as its 2D extent, so Extent2D and Extent3D are the same
        /// object; changing one changes the other.
        /// </summary>
        public Object3DNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box3DNet extent3D)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent3D)
        {
            Extent3D = extent3D;
        }

        protected abstract override unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetUnmanagedObjectPtr();
    }
}
