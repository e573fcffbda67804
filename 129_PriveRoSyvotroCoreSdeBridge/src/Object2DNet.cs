using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс Object2DNet — базовый класс объектов для представления графических векторных
    /// плоскостных объектов (точка, линия, полигон) и объекты иного рода, имеющих плоскостной
    /// контекст — изображение, 2D снимок, выделение других объектов, объект задел на DXF(VMDL)
    /// DataContract
    /// </summary>
    [DataContract]
    public abstract class Object2DNet : BaseObjectNet
    {
        /// <summary>
        /// Координаты ограничивающей рамки данных - данные двумерные
        /// DataContract
        /// </summary>
        [DataMember]
        public Box2DNet Extent2D;

        /// <summary>
        /// Base for flat objects; the 2D extent is held by reference.
        /// </summary>
        public Object2DNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D)
            : base(layerId, mapDirectoryId, objectId, styleIndex)
        {
            Extent2D = extent2D;
        }

        protected abstract override unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetUnmanagedObjectPtr();
    }
}
