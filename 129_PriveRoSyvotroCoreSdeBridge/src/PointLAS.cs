namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// A point of a LAS point layer and the attributes a selection can test.
    /// </summary>
    public class PointLAS
    {
        /// <summary>
        /// The attribute a selection reads from a point.
        /// </summary>
        public enum Attribute
        {
            Attribute_Z
        }

        /// <summary>
        /// Reads the attribute of an indexed point through the native point index.
        /// </summary>
        public static unsafe double GetAttributeValue(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex *pointIndex, Attribute attribute)
        {
            return Module1.GetPointZAttrIndexValue(pointIndex, (int)attribute);
        }
    }
}
