/*
 * Draw-ready polyline fence: a list of 3D locators alongside a list of 2D locators, an image
 * anchor point with width and height scales, and the rendered face. It derives from
 * BaseObjectForDraw, so it can sit in a map's Objects list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class PolyFenceNet : BaseObjectForDraw
    {
        [DataMember]
        public List<Point3DNet> Locators3D;

        [DataMember]
        public List<Point2DNet> Locators2D;

        [DataMember]
        public Point2DNet ImageLocator;

        [DataMember]
        public double ImageScaleWidth;

        [DataMember]
        public double ImageScaleHeight;

        [DataMember]
        public Grid3DFaceNet FaceNet;

        /// <summary>
        /// Keeps every list and object by reference with no checks; the lengths of the two locator
        /// lists are not compared.
        /// </summary>
        public PolyFenceNet(List<Point3DNet> locators3D, List<Point2DNet> locators2D, Point2DNet imageLocator, double imageScaleWidth, double imageScaleHeight, Grid3DFaceNet faceNet)
        {
            Locators3D = locators3D;
            Locators2D = locators2D;
            ImageLocator = imageLocator;
            ImageScaleWidth = imageScaleWidth;
            ImageScaleHeight = imageScaleHeight;
            FaceNet = faceNet;
        }
        /// <summary>
        /// Empty fence: lists, anchor and face null, scales zero.
        /// </summary>
        public PolyFenceNet()
        {
            Locators3D = null;
            Locators2D = null;
            ImageLocator = null;
            ImageScaleWidth = 0;
            ImageScaleHeight = 0;
            FaceNet = null;
        }
    }
}
