/*
 * Builds the outline of a blank 45-degree datum arrowhead as a singleton shape. Instance creates
 * the one object on first access, and CreateShape turns a requested size into a profile with one
 * path of three line segments, left unfilled. The triangle's apex lies on the positive x axis and
 * its base on the y axis, so each side edge meets the axis at 45 degrees.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Shapes.Properties;
using Path = Autodesk.Catalyst.Components.Profiles.Objects.Path;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    public class BlankDatumFortyFive : Shape
    {
        #region Constructors

        /// <summary>
        /// The constructor is private, so Instance is the only way to get the object; the name
        /// comes from the resource table, and one bitmap serves both sizes.
        /// </summary>
        private BlankDatumFortyFive()
        {
            Name = Resource.BlankDatumFortyFiveName;
            SmallBitmap = Statics.Datum45Blank;
            LargeBitmap = Statics.Datum45Blank;
        }

        #endregion Constructors

        public static Shape Instance
        {
            get
            {
                // The object is created on the first read and the same one is returned on every
                // later read.
                if( gInstance == null )
                {
                    gInstance = new BlankDatumFortyFive();
                }
                return gInstance;
            }
        }

        #region implementation

        /// <summary>
        /// Marks this shape as an arrowhead only, not as a leader or a general shape.
        /// </summary>
        public override bool IsArrowHead
        {
            get { return true; }
        }

        public override bool IsLeader
        {
            get { return false; }
        }

        public override bool IsShape
        {
            get { return false; }
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }

        public override Profile CreateShape( Size boundingBox, out Size outBoundingBox, bool isCircumscribe, Interfaces.Storage.IStorageProvider storageProvider )
        {
            Size halfBoundingBox = boundingBox;
            Size fullBoundingBox = boundingBox;
            outBoundingBox = boundingBox;
            var profile = new Profile( storageProvider );
            var path = new Path( storageProvider );
            Point2d point1, point2, point3;
            // The half-size h is the smaller of Height/2 and Width, with integer division on Size,
            // so the triangle fits the box. A 20x8 box gives h = 4 and points (4,0), (0,4),
            // (0,-4). For a 6x30 box, 15 is not below 6, so h = 6.
            if( halfBoundingBox.Height / 2 < halfBoundingBox.Width )
            {
                point2 = new Point2d( 0, halfBoundingBox.Height / 2 );
                point3 = new Point2d( 0, -halfBoundingBox.Height / 2 );
                point1 = new Point2d( halfBoundingBox.Height / 2, 0 );
            }
            else
            {
                point2 = new Point2d( 0, halfBoundingBox.Width );
                point3 = new Point2d( 0, -halfBoundingBox.Width );
                point1 = new Point2d( halfBoundingBox.Width, 0 );
            }

            // Apex to top, apex to bottom, then bottom to top closes the triangle.
            var line3 = new LineSeg2d( point1, point2 );
            var line1 = new LineSeg2d( point1, point3 );
            var line2 = new LineSeg2d( point3, point2 );

            path.AddEntity( line3 );
            path.AddEntity( line1 );
            path.AddEntity( line2 );

            profile.AddPath( path );

            // Both profile boxes and outBoundingBox are the requested size unchanged, not the
            // triangle's own extent, which can be smaller.
            profile.CircumscribedBoundingBox = halfBoundingBox;
            profile.InscribedBoundingBox = fullBoundingBox;
            profile.FilledStyle = FilledStyle.NotFilled;

            return profile;
        }

        #endregion Abstract_Methods

        #region Variables

        /// <summary>
        /// The fixed identifier returned by UniqueIdentifier.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid( "{2FDEAFE4-905F-4319-8E3A-1664155BA4AF}" );
        private static BlankDatumFortyFive gInstance = null;

        #endregion Variables
    }
}
