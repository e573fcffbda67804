using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс MultiPointZANet — является классом для представления объектов «многоточечный ZA объект»
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class MultiPointZANet : MultiPointNet
    {
        /// <summary>
        ///  Координаты местоположений (локаторов) многоточечного трехмерного графического объекта — 
        ///  данные трехмерные. 
        /// DataContract
        /// </summary>
        [DataMember]
        public LocatorZANet[] LocationsZA;

        public MultiPointZANet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorZANet[] locationsZA)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, null)
        {
            LocationsZA = locationsZA;
            // Same as MultiPointZNet: a separate array with the same locators; null input throws.
            Locations = new LocatorZANet[LocationsZA.Length];
            Array.Copy(LocationsZA, Locations, LocationsZA.Length);
            objectType = SystemNet.ObjectsNetEnum.MultiPointZA;
        }
    }
}
