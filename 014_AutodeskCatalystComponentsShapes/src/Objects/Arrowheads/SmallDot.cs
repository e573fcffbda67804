/*
 * Declares the small dot arrowhead, a Dot subclass that reuses the inherited CreateShape. That
 * method draws a solid circle whose radius is half the smaller side of the circumscribed box. This
 * class supplies its own name, icons, identifier and flags.
 */
using System;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    /// <summary>
    /// Represents a SmallDot shape
    /// </summary>
    public class SmallDot : Dot
    {
        #region Fields
        /// <summary>
        /// Unique identifier for this shape.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{A95DC736-03D9-4E82-84E1-F23D1E5D8411}");

        /// <summary>
        /// Object instance.
        /// </summary>
        private static SmallDot gInstance = null;
        #endregion

        #region Constructors
        public SmallDot()
            : base()
        {
            // Dot's constructor has already set Name by now, so this line replaces it with the
            // small dot name.
            Name = Properties.Resource.SmallDotArrowName;

            // Load static images
            SmallBitmap = PlugIn.Statics.SmallDot;
            LargeBitmap = PlugIn.Statics.SmallDot;
        }
        #endregion

        #region Properties
        public static Shape Instance
        {
            get
            {
                // Lazy creation: the first access builds a SmallDot and caches it in gInstance.
                // Later accesses return the cached object.
                if (gInstance == null)
                {
                    gInstance = new SmallDot();
                }
                return gInstance;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Arrowhead is true while leader and shape are false, which matches the other dot and
        /// arrow classes.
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
