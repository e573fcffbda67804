/*
 * Describes a regular 3D grid prepared for drawing: Z range, grid bounds, texture sizes and nine
 * Grid3DFaceNet slots, six named for the box sides and three for X, Y and Z sections. Both
 * constructors set the inherited regularNetType to Raster3DAttrFloat. Only the parameterized
 * constructor sets the inherited Extent.
 */
using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Grid3DRegularNet : BaseRegularNet
    {
        [DataMember]
        public float ZBottom;

        [DataMember]
        public float ZTop;

        [DataMember]
        public float GridLeft;

        [DataMember]
        public float GridRight;

        [DataMember]
        public float GridBottom;

        [DataMember]
        public float GridTop;

        [DataMember]
        public Int32 TextureWidth;

        [DataMember]
        public Int32 TextureHeight;

        [DataMember]
        public Int32 TextureDepth;

        /// <summary>
        /// Face slots start null and any subset may be filled later, so a reader has to check each
        /// one before use.
        /// </summary>
        [DataMember]
        public Grid3DFaceNet LeftFace;

        [DataMember]
        public Grid3DFaceNet RightFace;

        [DataMember]
        public Grid3DFaceNet NearFace;

        [DataMember]
        public Grid3DFaceNet FarFace;

        [DataMember]
        public Grid3DFaceNet BottomFace;

        [DataMember]
        public Grid3DFaceNet TopFace;

        [DataMember]
        public Grid3DFaceNet XSection;

        [DataMember]
        public Grid3DFaceNet YSection;

        [DataMember]
        public Grid3DFaceNet ZSection;

        /// <summary>
        /// The extent, the Z and grid bounds and the texture sizes passed in are kept, and
        /// every face starts null.
        /// </summary>
        public Grid3DRegularNet(Box3DNet grid3DExtent, float zBottom, float zTop, float gridLeft, float gridRight, float gridBottom, float gridTop, Int32 textureWidth, Int32 textureHeight, Int32 textureDepth) : base()
        {
            ZBottom = zBottom;
            ZTop = zTop;
            GridLeft = gridLeft;
            GridRight = gridRight;
            GridBottom = gridBottom;
            GridTop = gridTop;
            TextureWidth = textureWidth;
            TextureHeight = textureHeight;
            TextureDepth = textureDepth;
            LeftFace = null;
            RightFace = null;
            NearFace = null;
            FarFace = null;
            BottomFace = null;
            TopFace = null;
            XSection = null;
            YSection = null;
            ZSection = null;
            // Assigned after base() returns, so whatever the base constructor put in
            // regularNetType is overwritten.
            regularNetType = SystemNet.ObjectsNetEnum.Raster3DAttrFloat;
            // Extent is inherited and set last; the parameterless constructor leaves it as base()
            // left it.
            Extent = grid3DExtent;
        }

        /// <summary>
        /// Empty grid with every number zero and every face null, carrying the same type tag as the
        /// other constructor.
        /// </summary>
        public Grid3DRegularNet()
            : base()
        {
            ZBottom = 0;
            ZTop = 0;
            GridLeft = 0;
            GridRight = 0;
            GridBottom = 0;
            GridTop = 0;
            TextureWidth = 0;
            TextureHeight = 0;
            TextureDepth = 0;
            LeftFace = null;
            RightFace = null;
            NearFace = null;
            FarFace = null;
            BottomFace = null;
            TopFace = null;
            XSection = null;
            YSection = null;
            ZSection = null;
            regularNetType = SystemNet.ObjectsNetEnum.Raster3DAttrFloat;
        }
    }
}
