using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using ClippingPlaneVersions = Autodesk.Catalyst.Components.Display.PlugIn.Globals.RegisteredTypeVersions.ClippingPlaneAttribute;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Class defines a clipping plane attribute
    /// </summary>
    public class ClippingPlaneAttribute : ClippingAttribute
    {
        #region Data Members
        /// <summary>
        /// Clipping plane
        /// </summary>
        private List<Plane> mPlanes;

        /// <summary>
        /// Appearance
        /// </summary>
        private Appearance mAppearance;

        /// <summary>
        /// Cap
        /// </summary>
        private bool mCap;

        /// <summary>
        /// common Cap attrib depth priority  (2015-02-27)
        /// </summary>
        private byte mCapDepthPriority = 16;

        /// <summary>
        /// Flag states whether caps should be applied per node or as one global cap (2015-09-04)
        /// </summary>
        private bool mCapPerBody = false;

        /// <summary>
        /// Flag states whether nodes should blend their appearance with the cap layer or not (2016-09-07)
        /// </summary>
        private bool mBlendAppearanceWithBody = false;

        /// <summary>
        /// Flag states whether clipping needs to be resilient to spatial orientation (2016-12-06)
        /// </summary>
        private bool mNeedsResiliency = false;

        /// <summary>
        /// Flag states whether planes on mPlanes should be applied independently, or if their union should be used (2016-12-06)
        /// </summary>
        private bool mUnionPlanes;

        /// <summary>
        /// Flag states whether this clipping plane only applies to the prototype the attribute is on,
        /// this is useful when creating a local clipping plane on a --inner-- body and wanting the
        /// clipping plane to remain local to that prototype.
        /// </summary>
        private bool mIsLocal = false;
        #endregion

        #region Methods

        /// <summary>
        /// Cons/Des
        /// </summary>
        public ClippingPlaneAttribute(Plane plane)
        {
            // Always starts with exactly one plane, so AddPlane can call Contains without a null
            // check.
            mPlanes = new List<Plane>();
            mPlanes.Add(plane);
            mAppearance = null;
            mCap = false;
        }
        /// <summary>
        /// Cons/Des
        /// </summary>
        /// <param name="planes">Clipping Planes</param>
        /// <param name="appearance">Appearance for the capping</param>
        /// <param name="cap">Flag states whether entire body should be capped or not</param>
        public ClippingPlaneAttribute(List<Plane> planes, Appearance appearance, bool cap)
        {
            // The caller's list is kept, not copied, so later changes to it, and AddPlane calls
            // here, are seen by both sides; a null list makes AddPlane throw.
            mPlanes = planes;
            mAppearance = appearance;
            mCap = cap;
        }

        /// <summary>
        /// Cons/Des
        /// </summary>
        /// <param name="context">Activation context</param>
        public ClippingPlaneAttribute(IRegisteredTypeActivationContext context) : base(context) { }

        #endregion

        /// <summary>
        /// Attribute type identifier
        /// </summary>
        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.ClippingPlane; }
        }

        /// <summary>
        /// Get/Set - Clipping Plane
        /// </summary>
        public List<Plane> Planes { get { return mPlanes; } set { mPlanes = value; } }

        /// <summary>
        /// Get/Set - Cap appearance
        /// </summary>
        public Appearance Appearance { get { return mAppearance; } set { mAppearance = value; } }

        /// <summary>
        /// Get/Set - Cap Flag (2012-08-28)
        /// </summary>
        public bool Cap { get { return mCap; } set { mCap = value; } }

        /// <summary>
        /// Add a plane to this clipping set
        /// </summary>
        public void AddPlane(Plane plane)
        {
            // Duplicates are skipped by Plane equality, so adding the same plane twice leaves the
            // count unchanged.
            if (!mPlanes.Contains(plane))
            {
                mPlanes.Add(plane);
            }
        }

        /// <summary>
        /// Get/Set - common Cap attrib depth priority (2015-02-27)
        /// </summary>
        public byte DepthPriority { get { return mCapDepthPriority; } set { mCapDepthPriority = value; } }

        /// <summary>
        /// Get/Set - common Cap attrib, cap per body (2015-09-04)
        /// </summary>
        public bool CapPerBody { get { return mCapPerBody; } set { mCapPerBody = value; } }

        /// <summary>
        /// Get/Set - common attrib for blending appearances (2016-09-07)
        /// </summary>
        public bool BlendAppearnceWithBody { get { return mBlendAppearanceWithBody; } set { mBlendAppearanceWithBody = value; } }

        /// <summary>
        /// Get/Set - common attrib for loosening clipping plane to camera changes (2016-12-06)
        /// </summary>
        public bool NeedsResiliency { get { return mNeedsResiliency; } set { mNeedsResiliency = value; } }

        /// <summary>
        /// Get/Set - Flag states whether planes on mPlanes should be applied independently, or if their union should be used (2016-12-06)
        /// Originally the ruling force for when to actually clip geometry was related to extremely large/small objects comming into contact
        /// with a view-based clipping attribute.  However when different attributes encounter each other, rendering results are not clean.
        /// The original concept was to create a clipping UNION, and the descendants attributes could either add or subtract from the union.
        /// This is ideal for representing clipped hierarchies of solid bodies.
        /// However, the 'Ground' render group doesn't have a parent, and when SOLID attributes are wanted clipped to them, we run into
        /// the difficulty of all the child attributes twisting the clipping plane orientation direction to not be outside the original allowance.
        /// This flag allows for 'distinct' planes to clip against.
        /// </summary>
        public bool UnionPlanes { get { return mUnionPlanes; } set { mUnionPlanes = value; } }

        /// <summary>
        /// Get/Set - Flag states whether this clipping plane only applies to the prototype the attribute is on,
        /// this is useful when creating a local clipping plane on a --inner-- body and wanting the
        /// clipping plane to remain local to that prototype.
        /// </summary>
        public bool IsLocal { get { return mIsLocal; } set { mIsLocal = value; } }

        /// <summary>
        /// See base class for further information
        /// </summary>
        public override void Resolve(AttributeResolveContext resolveContext)
        {
            // With an override path set, the attribute applies only to targets whose path includes
            // it; otherwise it is dropped silently.
            if (null != OverridePath && !resolveContext.TargetPath.Includes(OverridePath))
                return;
            Attributes attributes = resolveContext.TargetAttributes;
            // When the target has no attribute set, the new set is local and is not stored back,
            // so the add has no lasting effect.
            if (null == attributes)
                attributes = new Attributes();
            attributes.Add(this);
        }

        /// <summary>
        /// Save to stream
        /// </summary>
        /// <param name="context">Context</param>
        public override void Save(IStorageContext context)
        {
            // The section name must match the one Load pushes, or base fields are read from the
            // wrong place.
            context.CurrentStream.PushBase("ClippingAttribute");
            base.Save(context);
            context.CurrentStream.PopBase();

            // Field order and names form the newest format; each later field was appended at the
            // end, so older readers stop early and still read the earlier fields correctly.
            context.CurrentStream.SaveList("Planes", mPlanes);
            context.CurrentStream.SaveStorageObject("Appearance", mAppearance);
            context.CurrentStream.SaveBoolean("Cap", mCap);
            context.CurrentStream.SaveByte("DepthPriority", mCapDepthPriority);     // (2015-02-27 v6)
            context.CurrentStream.SaveBoolean("CapPerNode", mCapPerBody);           // (2015-09-04 v7)
            context.CurrentStream.SaveBoolean("BodyBlend", mBlendAppearanceWithBody);           // (2016-09-07 v8)
            context.CurrentStream.SaveBoolean("NeedsResiliency", mNeedsResiliency);           // (2016-12-06 v9)
            // Field name "CapPerNode" is kept for stream compatibility even though the member is
            // mCapPerBody; renaming it breaks loading of saved files.
            context.CurrentStream.SaveBoolean("UnionPlanes", mUnionPlanes);           // (2016-12-06 v10)
            context.CurrentStream.SaveBoolean("IsLocal", mIsLocal);           // (2017-01-05 v11)
        }

        /// <summary>
        /// Load from stream
        /// </summary>
        /// <param name="context">Context</param>
        public override void Load(IStorageContext context)
        {
            // Each stored version reads exactly the fields that existed when it was written;
            // fields added later keep their initializer values (false, or 16 for depth priority).
            ClippingPlaneVersions storageVersion = (ClippingPlaneVersions)context.CurrentObject.StorageObjectVersion;
            // A version with no matching case reads nothing, leaving the planes list null.
            switch (storageVersion)
            {
                case ClippingPlaneVersions.Initial: // (2012-01-02 v2)
                    context.CurrentStream.PushBase("ClippingAttribute");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadList("Planes", out mPlanes);
                    context.CurrentStream.LoadStorageObject("Appearance", out mAppearance);
                    context.CurrentStream.LoadBoolean("Cap", out mCap);
                    // Initial streams have no depth priority, so the default is kept.
                    mCapDepthPriority = 16;
                    // Initial streams have no per-body flag, so caps default to one global cap.
                    mCapPerBody = false;
                    break;
                case ClippingPlaneVersions.AllowsIndependentNodeCaps: // (2015-09-04 v7)
                    context.CurrentStream.PushBase("ClippingAttribute");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadList("Planes", out mPlanes);
                    context.CurrentStream.LoadStorageObject("Appearance", out mAppearance);
                    context.CurrentStream.LoadBoolean("Cap", out mCap);
                    context.CurrentStream.LoadByte("DepthPriority", out mCapDepthPriority);
                    context.CurrentStream.LoadBoolean("CapPerNode", out mCapPerBody);
                    break;
                case ClippingPlaneVersions.AllowAppearanceBlend: // (2016-09-07 v8)
                    context.CurrentStream.PushBase("ClippingAttribute");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadList("Planes", out mPlanes);
                    context.CurrentStream.LoadStorageObject("Appearance", out mAppearance);
                    context.CurrentStream.LoadBoolean("Cap", out mCap);
                    context.CurrentStream.LoadByte("DepthPriority", out mCapDepthPriority);
                    context.CurrentStream.LoadBoolean("CapPerNode", out mCapPerBody);
                    context.CurrentStream.LoadBoolean("BodyBlend", out mBlendAppearanceWithBody);
                    break;
                case ClippingPlaneVersions.AllowResiliency: // (2016-12-06 v9)
                    context.CurrentStream.PushBase("ClippingAttribute");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadList("Planes", out mPlanes);
                    context.CurrentStream.LoadStorageObject("Appearance", out mAppearance);
                    context.CurrentStream.LoadBoolean("Cap", out mCap);
                    context.CurrentStream.LoadByte("DepthPriority", out mCapDepthPriority);
                    context.CurrentStream.LoadBoolean("CapPerNode", out mCapPerBody);
                    context.CurrentStream.LoadBoolean("BodyBlend", out mBlendAppearanceWithBody);
                    context.CurrentStream.LoadBoolean("NeedsResiliency", out mNeedsResiliency);
                    break;
                case ClippingPlaneVersions.AllowUnionPlanes: // (2016-12-06 v10)
                    context.CurrentStream.PushBase("ClippingAttribute");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadList("Planes", out mPlanes);
                    context.CurrentStream.LoadStorageObject("Appearance", out mAppearance);
                    context.CurrentStream.LoadBoolean("Cap", out mCap);
                    context.CurrentStream.LoadByte("DepthPriority", out mCapDepthPriority);
                    context.CurrentStream.LoadBoolean("CapPerNode", out mCapPerBody);
                    context.CurrentStream.LoadBoolean("BodyBlend", out mBlendAppearanceWithBody);
                    context.CurrentStream.LoadBoolean("NeedsResiliency", out mNeedsResiliency);
                    context.CurrentStream.LoadBoolean("UnionPlanes", out mUnionPlanes);
                    break;
                // The newest case must mirror Save field for field; adding a field means a new
                // version, a new case and an appended Save line.
                case ClippingPlaneVersions.AllowLocalPlanes: // (2017-01-05 v11)
                    context.CurrentStream.PushBase("ClippingAttribute");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadList("Planes", out mPlanes);
                    context.CurrentStream.LoadStorageObject("Appearance", out mAppearance);
                    context.CurrentStream.LoadBoolean("Cap", out mCap);
                    context.CurrentStream.LoadByte("DepthPriority", out mCapDepthPriority);
                    context.CurrentStream.LoadBoolean("CapPerNode", out mCapPerBody);
                    context.CurrentStream.LoadBoolean("BodyBlend", out mBlendAppearanceWithBody);
                    context.CurrentStream.LoadBoolean("NeedsResiliency", out mNeedsResiliency);
                    context.CurrentStream.LoadBoolean("UnionPlanes", out mUnionPlanes);
                    context.CurrentStream.LoadBoolean("IsLocal", out mIsLocal);
                    break;
            }
        }

        /// <summary>
        /// Attribute visitor accept method
        /// </summary>
        /// <param name="visitor">Attribute visitor</param>
        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
