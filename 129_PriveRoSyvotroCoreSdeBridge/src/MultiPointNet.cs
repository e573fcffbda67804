using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// MultiPointNet — базовый класс для представления многоточечных графических объектов
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class MultiPointNet : Object2DNet
    {
        /// <summary>
        /// Координаты местоположений в многоточечном объекте - данные двумерные
        /// DataContract
        /// </summary>
        [DataMember]
        public LocatorNet[] Locations;

        /// <summary>
        /// The locations array is stored by reference, not copied.
        /// </summary>
        public MultiPointNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorNet[] locations)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D)
        {
            Locations = locations;
            objectType = SystemNet.ObjectsNetEnum.MultiPoint;
        }

        /// <summary>
        /// Like its 3D siblings, a multipoint makes no native object here.
        /// </summary>
        protected override unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetUnmanagedObjectPtr()
        {
            return null;
        }
    }
}
