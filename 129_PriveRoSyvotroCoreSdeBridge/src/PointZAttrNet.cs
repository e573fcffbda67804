using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс PointZAttrNet — класс для представления объекта «точечный Z объект с названием» — 
    /// отображается на цифровой карте маркером «крест» (задается локатором) и названием по атрибуту (Название)
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class PointZAttrNet : PointZNet
    {
        /// <summary>
        /// Has no extra fields; only the type tag differs from PointZNet, and the name comes from
        /// the attributes.
        /// </summary>
        public PointZAttrNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorZNet locationZ)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locationZ)
        {
            objectType = SystemNet.ObjectsNetEnum.PointZAttr;
        }
    }
}
