using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс LineZNet — класс для представления линейных векторных трехмерных графических объектов
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class LineZNet : MultiPointZNet
    {
        /// <summary>
        /// Same storage as MultiPointZNet, tagged LineZ.
        /// </summary>
        public LineZNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorZNet[] locationsZ)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locationsZ)
        {
            objectType = SystemNet.ObjectsNetEnum.LineZ;
        }
    }
}
