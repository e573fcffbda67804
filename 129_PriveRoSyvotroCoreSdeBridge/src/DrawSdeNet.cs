using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// A planar position. LocatorZNet and LocatorZANet add the height and the attribute.
    /// </summary>
    [DataContract]
    [KnownType(typeof(LocatorZNet))]
    [KnownType(typeof(LocatorZANet))]
    public class LocatorNet
    {
        [DataMember]
        public double x;
        [DataMember]
        public double y;

        public LocatorNet(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public LocatorNet()
        {
            this.x = 0;
            this.y = 0;
        }
    }

    [DataContract]
    public class Point3DNet : Point2DNet
    {
        [DataMember]
        public float z;

        public Point3DNet(float x, float y, float z)
            : base(x, y)
        {
            this.z = z;
        }
    }

    /// <summary>
    /// A drawable set of points. ArcArraySNet keeps its points in Arcs and sets Points to null.
    /// </summary>
    [DataContract]
    public class PointArrayNet : BaseObjectForDraw
    {
        [DataMember]
        public List<Point2DNet> Points;

        public PointArrayNet()
        {
            Points = new List<Point2DNet>();
        }
    }
}
