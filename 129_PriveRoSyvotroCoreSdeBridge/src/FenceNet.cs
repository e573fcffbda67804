/*
 * Draw-ready description of a fence section: cell sizes along two directions, an origin point and
 * two triples of axis components, plus the rendered face in FaceNet. It derives from
 * BaseObjectForDraw, so it can sit in a MapObjectsForDrawNet Objects list.
 */
using System.Runtime.Serialization;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class FenceNet : BaseObjectForDraw
    {
        [DataMember]
        public double CellSizeX;

        [DataMember]
        public double CellSizeY;

        /// <summary>
        /// Serialized as xO, yO, zO, the same wire names DrawParameters uses for its origin.
        /// </summary>
        [DataMember(Name = "xO")]
        public float OriginX;

        [DataMember(Name = "yO")]
        public float OriginY;

        [DataMember(Name = "zO")]
        public float OriginZ;

        [DataMember]
        public float XAxisX;

        [DataMember]
        public float YAxisX;

        [DataMember]
        public float ZAxisX;

        [DataMember]
        public float XAxisY;

        [DataMember]
        public float YAxisY;

        [DataMember]
        public float ZAxisY;

        [DataMember]
        public Grid3DFaceNet FaceNet;

        /// <summary>
        /// Everything starts at zero, and FaceNet stays null until a face is attached.
        /// </summary>
        public FenceNet()
        {
            CellSizeX = 0;
            CellSizeY = 0;
            OriginX = 0;
            OriginY = 0;
            OriginZ = 0;
            XAxisX = 0;
            YAxisX = 0;
            ZAxisX = 0;
            XAxisY = 0;
            YAxisY = 0;
            ZAxisY = 0;
            FaceNet = null;
        }
    }
}
