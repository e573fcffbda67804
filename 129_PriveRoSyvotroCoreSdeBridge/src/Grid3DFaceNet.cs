/*
 * Holds one rendered face or section of a 3D grid: integer bounds Left, Bottom, Right and Top,
 * sizes BWidth and BHeight, and the raw bytes in SectionBuffer.
 */
using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Grid3DFaceNet
    {
        [DataMember]
        public Int32 Left;

        [DataMember]
        public Int32 Bottom;

        [DataMember]
        public Int32 Right;

        [DataMember]
        public Int32 Top;

        [DataMember]
        public Int32 BWidth;

        [DataMember]
        public Int32 BHeight;

        [DataMember]
        public byte[] SectionBuffer;

        /// <summary>
        /// Stores the caller's byte array itself rather than a copy, so later writes to that array
        /// show through here.
        /// </summary>
        public Grid3DFaceNet(Int32 left, Int32 bottom, Int32 right, Int32 top, Int32 bWidth, Int32 bHeight, byte[] sectionBuffer)
        {
            Left = left;
            Bottom = bottom;
            Right = right;
            Top = top;
            BWidth = bWidth;
            BHeight = bHeight;
            SectionBuffer = sectionBuffer;
        }

        /// <summary>
        /// Empty face for later filling: all bounds and sizes zero, SectionBuffer null.
        /// </summary>
        public Grid3DFaceNet()
        {
            Left = 0;
            Bottom = 0;
            Right = 0;
            Top = 0;
            BWidth = 0;
            BHeight = 0;
            SectionBuffer = null;
        }
    }
}
