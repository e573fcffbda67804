using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс MultiPointZNet — является базовым классом для представления объектов «многоточечный Z объект»
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class MultiPointZNet : MultiPointNet
    {
        /// <summary>
        ///  Координаты местоположений (локаторов) многоточечного трехмерного графического объекта — 
        ///  данные трехмерные. 
        /// DataContract
        /// </summary>
        [DataMember]
        public LocatorZNet[] LocationsZ;

        public MultiPointZNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorZNet[] locationsZ)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, null)
        {
            LocationsZ = locationsZ;
            // Locations gets its own array holding the same locators, so 2D code can read them. A
            // null locationsZ throws here.
            Locations = new LocatorZNet[LocationsZ.Length];
            Array.Copy(LocationsZ,Locations, LocationsZ.Length);
            objectType = SystemNet.ObjectsNetEnum.MultiPointZ;
        }
    }
}
