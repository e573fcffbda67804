using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс PointZNet - класс для представления трехмерных графических объектов, отображаемых точечным графическим
    /// маркером
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class PointZNet : PointNet
    {
        /// <summary>
        /// Ссылка на местоположение точки - данные трехмерные
        /// DataContract
        /// </summary>
        [DataMember]
        public LocatorZNet LocationZ;

        /// <summary>
        /// PointZNet — конструктор для представления трехмерных графических объектов, отображаемых точечным графическим
        /// маркером
        /// </summary>
        public PointZNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorZNet locationZ)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locationZ)
        {
            // Same locator object as Location, stored under its 3D type to skip casts.
            LocationZ = locationZ;
            objectType = SystemNet.ObjectsNetEnum.PointZ;
        }
    }
}
