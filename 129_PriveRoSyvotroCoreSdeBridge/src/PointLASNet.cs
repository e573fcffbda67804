using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// A LAS point: a 3D point whose attributes are the LAS point fields.
    /// DataContract
    /// </summary>
    [DataContract]
    public class PointLASNet : PointZNet
    {
        /// <summary>
        /// Only the type tag differs from PointZNet.
        /// </summary>
        public PointLASNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex, Box2DNet extent2D, LocatorZNet locationZ)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locationZ)
        {
            objectType = SystemNet.ObjectsNetEnum.PointLAS;
        }
    }
}
