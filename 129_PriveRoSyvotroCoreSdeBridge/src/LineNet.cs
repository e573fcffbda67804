using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс LineNet — класс для представления линейных векторных плоскостных графических
    /// объектов с поддержкой расчетных методов (расстояние по линии или земной поверхности)
    /// DataContract
    /// </summary>
    [DataContract]
    public partial class LineNet : MultiPointNet
    {
        /// <summary>
        /// Same storage as MultiPointNet; only the type tag marks the points as an ordered line.
        /// </summary>
        public LineNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorNet[] locations)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locations)
        {
            objectType = SystemNet.ObjectsNetEnum.Line;
        }
    }
}
