/*
 * Supplies a shared arrowhead entry that draws nothing. It reports itself as an arrowhead with a
 * fixed identifier, but CreateShape returns a Profile with no path and no fill style; only its two
 * bounding boxes are set.
 */
using System;

using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Shapes.Properties;
using Autodesk.Catalyst.Components.Shapes.PlugIn;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    public class NoneArrow : Shape
    {
        #region Private methods

        /// <summary>
        /// Private, so objects come only through Instance.
        /// </summary>
        private NoneArrow()
        {
            Name = Resource.NoneName;
            SmallBitmap = Statics.None;
            LargeBitmap = Statics.None;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Created on the first read and reused afterwards through gInstance.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new NoneArrow();
                }

                return gInstance;
            }
        }

        public override bool IsArrowHead
        {
            get
            {
                return true;
            }
        }

        public override bool IsLeader
        {
            get
            {
                return false;
            }
        }

        public override bool IsShape
        {
            get
            {
                return false;
            }
        }

        public override Guid UniqueIdentifier
        {
            get
            {
                return gUniqueIdentifier;
            }
        }

        /// <summary>
        /// Identifier returned by UniqueIdentifier.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{BECA0563-8803-4e17-84ED-6DFEA3962531}");

        #endregion
        #region Private data members
        private static Shape gInstance = null;

        #endregion
        #region Shape member

        /// <summary>
        /// isCircumscribe is not read. Every size output equals the requested box, even though no
        /// geometry is added.
        /// </summary>
        public override Profile CreateShape(System.Drawing.Size boundingBox, out System.Drawing.Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size inscribedBoundingBox = boundingBox;
            Size circumscribedBoundingBox = boundingBox;
            outBoundingBox = boundingBox;

            //Create the profile
            Profile profile = new Profile(storageProvider);

            // No AddPath call comes before this, so the profile holds only these boxes.
            profile.CircumscribedBoundingBox = circumscribedBoundingBox;
            profile.InscribedBoundingBox = inscribedBoundingBox;

            return profile;
        }
        #endregion
    }
}
