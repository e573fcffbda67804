using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс PointNet - базовый класс для представления точечных графических объектов
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class PointNet : Object2DNet
    {
        /// <summary>
        /// Ссылка на местоположение точки - данные двумерные
        /// DataContract
        /// </summary>
        [DataMember]
        public LocatorNet Location;

        /// <summary>
        /// PointNet — конструктор для представления точечных графических объектов
        /// </summary>
        public PointNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorNet location)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D)
        {
            // The subclasses pass their Z or ZA locator here as well, so Location and the more
            // specific field point to the same locator.
            Location = location;
            objectType = SystemNet.ObjectsNetEnum.Point;
        }

        /// <summary>
        /// Like its 3D siblings, a point makes no native object here.
        /// </summary>
        protected override unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetUnmanagedObjectPtr()
        {
            return null;
        }
    }
}
