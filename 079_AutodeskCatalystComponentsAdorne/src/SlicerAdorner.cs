/*
 * Clips the adorned object against a list of planes while the adorner is active, optionally
 * capping the cut with a material. OnBegin adds a clipability attribute and a clipping plane
 * attribute built from the planes, the cap flag, the cap material and the cap depth priority.
 * OnEnd removes both attributes and clears the fields.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Adorners.Services;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Framework.Objects;

    public class SlicerAdorner : GraphicalAdorner
    {
        private List<Plane> mSlicingPlanes;
        private bool mCap;
        private StdMaterial mCapMaterial;
        private ClipabilityAttribute mClipabilityAttribute;
        private ClippingPlaneAttribute mClippingPlaneAttribute;
        /// <summary>
        /// The default is 0x10 (16), copied onto the clipping plane attribute in OnBegin.
        /// </summary>
        private byte mCapDepthPriority = 0x10;

        public SlicerAdorner(PathedObject adornedObject)
            : base(adornedObject)
        {
            // Starts with no planes, no cap and a null cap material.
            mSlicingPlanes = new List<Plane>();
        }

        public SlicerAdorner(PathedObject adornedObject, Plane slicingplane, bool cap, StdMaterial capMaterial)
            : base(adornedObject)
        {
            mSlicingPlanes = new List<Plane>();
            mSlicingPlanes.Add(slicingplane);
            mCap = cap;
            mCapMaterial = capMaterial;
        }

        public SlicerAdorner(PathedObject adornedObject, List<Plane> slicingPlanes, bool cap, StdMaterial capMaterial)
            : base(adornedObject)
        {
            // The caller's list itself is stored, not a copy, so later changes the caller makes to
            // it show through SlicingPlanes.
            mSlicingPlanes = slicingPlanes;
            mCap = cap;
            mCapMaterial = capMaterial;
        }

        protected override void OnBegin(Framework.Objects.Adorners adorners)
        {
            mClipabilityAttribute = new ClipabilityAttribute(true);
            AddAttribute(mClipabilityAttribute);
            mClippingPlaneAttribute = new ClippingPlaneAttribute(mSlicingPlanes, mCapMaterial, mCap);
            mClippingPlaneAttribute.DepthPriority = mCapDepthPriority;
            AddAttribute(mClippingPlaneAttribute);
        }

        protected override void OnEnd(Framework.Objects.Adorners adorners)
        {
            // Together with the clearing below, these null checks mean that an OnEnd with no prior
            // OnBegin, or a second OnEnd, removes nothing.
            if (mClipabilityAttribute != null)
            {
                RemoveAttribute(mClipabilityAttribute);
            }
            if (mClippingPlaneAttribute != null)
            {
                RemoveAttribute(mClippingPlaneAttribute);
            }
            mClipabilityAttribute = null;
            mClippingPlaneAttribute = null;
        }

        /// <summary>
        /// Replacing the list affects only the next OnBegin; an attribute already added still holds
        /// the list it was given.
        /// </summary>
        public List<Plane> SlicingPlanes
        {
            get
            {
                return mSlicingPlanes;
            }
            set
            {
                mSlicingPlanes = value;
            }
        }

        /// <summary>
        /// Read only in OnBegin, so a change takes effect on the next begin.
        /// </summary>
        public byte CapDepthPriority
        {
            get
            {
                return mCapDepthPriority;
            }
            set
            {
                mCapDepthPriority = value;
            }
        }
    }
}
