/*
 * Declares the medium dot arrowhead. It adds only a name, bitmaps, an identifier and type flags,
 * and takes its filled circle from the inherited Dot.CreateShape. Callers usually reach it through
 * Instance.
 */
using System;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    /// <summary>
    /// Represents a MediumDot shape
    /// </summary>
    public class MediumDot : Dot
    {
        #region Fields
        /// <summary>
        /// Unique identifier for this shape.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{B08046A7-D4F2-4133-8722-5fA2A6798F90}");

        /// <summary>
        /// Object instance.
        /// </summary>
        private static MediumDot gInstance = null;
        #endregion

        #region Constructors
        public MediumDot()
            : base()
        {
            // The base Dot constructor runs first and sets Name, so this assignment replaces that
            // name with the medium dot name.
            Name = Properties.Resource.MediumDotArrowName;

            // Load static images
            SmallBitmap = PlugIn.Statics.MediumDot;
            LargeBitmap = PlugIn.Statics.MediumDot;
        }
        #endregion

        #region Properties
        public static Shape Instance
        {
            get
            {
                // The first read builds the object and later reads return that same one. The
                // constructor is public, so new MediumDot() still makes separate objects.
                if (gInstance == null)
                {
                    gInstance = new MediumDot();
                }
                return gInstance;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// These flags mark it as an arrowhead only, neither a leader nor a general shape.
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
        #endregion
    }
}
