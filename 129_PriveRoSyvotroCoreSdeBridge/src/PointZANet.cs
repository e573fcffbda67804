using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс PointZANet = класс для представления трехмерных графических объектов, отображаемых точечным
    /// графическим маркером с направлением
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class PointZANet : PointNet
    {
        /// <summary>
        /// Ссылка на местоположение точки - данные трехмерные + направление
        /// DataContract
        /// </summary>
        [DataMember]
        public LocatorZANet LocationZA;

        /// <summary>
        /// PointZANet — конструктор для представления трехмерных графических объектов, отображаемых точечным
        /// графическим маркером с направлением
        /// </summary>
        public PointZANet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorZANet locationZA)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locationZA)
        {
            // Same locator object as Location, stored under its ZA type.
            LocationZA = locationZA;
            objectType = SystemNet.ObjectsNetEnum.PointZA;
        }
    }
}
