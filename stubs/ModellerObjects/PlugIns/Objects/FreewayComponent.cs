// Stand-in for the modeller's object model: a component of the design and what it holds.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayComponent : Part, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject
    {
        private readonly FreewayAnnotationPlanes mAnnotationPlanes = new FreewayAnnotationPlanes();
        private readonly FreewayMeshBodies mMeshBodies;
        private readonly Sketches mSketches = new Sketches();
        private readonly FreewayRelationships mRelationships = new FreewayRelationships();
        private readonly FreewayFeatures mFeatures = new FreewayFeatures();
        private readonly FreewayWorkFeatures mWorkFeatures = new FreewayWorkFeatures();
        private readonly FreewayWorkFeatures mOrigin = new FreewayWorkFeatures();
        private readonly FreewayAssyConstraints mAssyConstraints;

        public FreewayComponent(FreewayDocument document)
            : base(document)
        {
            mMeshBodies = new FreewayMeshBodies(this);
            mAssyConstraints = new FreewayAssyConstraints(this);
            mSketches.Owner = this;
            mWorkFeatures.Owner = this;
            mFreewaySectionGroup.Owner = this;
        }

        protected override Bodies CreateBodies()
        {
            return new FreewayBodies(this);
        }

        public FreewayAnnotationPlanes AnnotationPlanes
        {
            get { return mAnnotationPlanes; }
        }

        private readonly Autodesk.Catalyst.Components.Annotations.Objects.Annotations mAnnotations = new Autodesk.Catalyst.Components.Annotations.Objects.Annotations();

        /// <summary>The annotations placed in the component.</summary>
        public Autodesk.Catalyst.Components.Annotations.Objects.Annotations Annotations
        {
            get { return mAnnotations; }
        }

        public FreewayMeshBodies MeshBodies
        {
            get { return mMeshBodies; }
        }

        /// <summary>The component's solid body (it holds at most one), or null.</summary>
        public FreewayBody SolidBody
        {
            get
            {
                foreach (Body body in Bodies)
                {
                    FreewayBody freewayBody = body as FreewayBody;
                    if (freewayBody != null && !freewayBody.IsSurface())
                        return freewayBody;
                }
                return null;
            }
        }

        public Sketches Sketches
        {
            get { return mSketches; }
        }

        public FreewayRelationships Relationships
        {
            get { return mRelationships; }
        }

        public FreewayFeatures Features
        {
            get { return mFeatures; }
        }

        /// <summary>The component's work features.</summary>
        public FreewayWorkFeatures WorkFeatures
        {
            get { return mWorkFeatures; }
        }

        /// <summary>The work features of the component's origin.</summary>
        public FreewayWorkFeatures Origin
        {
            get { return mOrigin; }
        }

        /// <summary>The assembly constraints between the occurrences placed in the component.</summary>
        public FreewayAssyConstraints AssyConstraints
        {
            get { return mAssyConstraints; }
        }

        /// <summary>The component's body with the tag, or null.</summary>
        public Body GetBodyFromTag(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType tag)
        {
            foreach (Body body in Bodies)
            {
                FreewayBody freewayBody = body as FreewayBody;
                if (freewayBody != null && tag != null && tag.Equals(freewayBody.Tag))
                    return body;
            }
            return null;
        }

        public string FreewayDisplayName { get; set; }


        public ProteinMaterialResolution ProteinMaterialResolution { get; set; }

        /// <summary>Whether the component (with recursive, and the components placed in it) holds no solid body.</summary>
        public bool HasZeroVolume(bool recursive)
        {
            List<FreewayBody> bodies = new List<FreewayBody>();
            GetAllBodies(recursive, ref bodies);
            return bodies.TrueForAll(body => body.IsSurface());
        }

        /// <summary>Adds the component's Freeway bodies, and with recursive those of the components placed in it.</summary>
        public void GetAllBodies(bool recursive, ref List<FreewayBody> bodies)
        {
            foreach (Body body in Bodies)
            {
                FreewayBody freewayBody = body as FreewayBody;
                if (freewayBody != null)
                    bodies.Add(freewayBody);
            }
            if (!recursive)
                return;
            foreach (Autodesk.Catalyst.Components.Model.Objects.ComponentInstance instance in ReferencedComponentInstances)
            {
                FreewayComponent child = instance.Child as FreewayComponent;
                if (child != null)
                    child.GetAllBodies(true, ref bodies);
            }
        }
    
        /// <summary>Adds the kernel tags of the component's Freeway bodies (with recursive, also of the components placed in it).</summary>
        public void GetAllBodies(bool recursive, ref List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> bodyTags)
        {
            List<FreewayBody> bodies = new List<FreewayBody>();
            GetAllBodies(recursive, ref bodies);
            foreach (FreewayBody body in bodies)
            {
                if (body.Tag != null)
                    bodyTags.Add(body.Tag);
            }
        }

        /// <summary>The number of features made in the component so far (it numbers the next one).</summary>
        public int FeatureCount { get; set; }

        private readonly List<Freeway3DADimension> mDimensions = new List<Freeway3DADimension>();
        private FreewaySurfaceGroups mFreewaySurfaceGroups;
        private readonly FreewaySectionGroup mFreewaySectionGroup = new FreewaySectionGroup();

        /// <summary>The 3-D dimensions cached with the component.</summary>
        public List<Freeway3DADimension> Dimensions
        {
            get { return mDimensions; }
        }

        public void AddDimension(Freeway3DADimension dimension)
        {
            mDimensions.Add(dimension);
        }

        public void RemoveDimension(Freeway3DADimension dimension)
        {
            mDimensions.Remove(dimension);
        }

        /// <summary>The component's top-level surface groups.</summary>
        public FreewaySurfaceGroups FreewaySurfaceGroups
        {
            get
            {
                if (mFreewaySurfaceGroups == null)
                    mFreewaySurfaceGroups = new FreewaySurfaceGroups(this);
                return mFreewaySurfaceGroups;
            }
        }

        /// <summary>The component's section planes.</summary>
        public FreewaySectionGroup FreewaySectionGroup
        {
            get { return mFreewaySectionGroup; }
        }

        /// <summary>The component's name in the modeller.</summary>
        public string FreewayName { get; set; }

        /// <summary>The file the component came from, or null.</summary>
        public string TCFileName { get; set; }

        /// <summary>The handle of the component's block in the drawing database.</summary>
        public ulong BlockHandle { get; set; }

        /// <summary>How many instances of the component there are.</summary>
        public int InstanceCount { get; set; }

        /// <summary>Gives the component the physical property.</summary>
        public void ApplyPhysicalProperty(PhysicalProperty property)
        {
            PhysicalProperty = property;
        }

        /// <summary>Puts the body before or after the reference body (at the end when there is none).</summary>
        public void AddBodyOrdered(FreewayBody body, FreewayBody reference, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition position)
        {
            bool before = position == Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.eBefore
                || position == Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.Before;
            if (reference == null)
                Bodies.Add(body);
            else if (before)
                Bodies.AddBefore(body, reference);
            else
                Bodies.AddAfter(body, reference);
            // placed beside the reference, it is beside it in the group it names too
            if (reference != null && body.Group != null && body.Group.FreewayComponent == this)
                body.Group.Add(body, reference, position);
        }

        public void AddMeshBody(FreewayMeshBody body)
        {
            MeshBodies.Add(body);
        }

        /// <summary>Takes in the pasted bodies, relationships, features and component instances, the cloning service's
        /// latest copies (as the paste's redo puts them back); a pasted sheet goes into the component's default surface
        /// group (where it has one); a pasted instance is one more instance of its component, and
        /// one more component of the document (a deep copy places a copy of its component).</summary>
        public override void Paste(Autodesk.Catalyst.Components.Interfaces.Cloning.PasteContainerContext context)
        {
            foreach (object pasted in Autodesk.Catalyst.Components.Framework.Utilities.CloneManager.Instance.ClonedObjects)
            {
                if (pasted is FreewayBody)
                {
                    FreewayBody body = (FreewayBody)pasted;
                    FreewaySurfaceGroup defaultGroup = body.IsSurface() ? FreewaySurfaceGroups.GetDefaultGroup() : null;
                    if (defaultGroup != null)
                        body.Group = defaultGroup;
                    Bodies.Add(body);
                }
                else if (pasted is FreewayRelationship)
                    Relationships.Add((FreewayRelationship)pasted);
                else if (pasted is FreewayFeature)
                    Features.Add((FreewayFeature)pasted);
                else if (pasted is Autodesk.Catalyst.Components.Model.Objects.ComponentInstance)
                {
                    Autodesk.Catalyst.Components.Model.Objects.ComponentInstance instance = (Autodesk.Catalyst.Components.Model.Objects.ComponentInstance)pasted;
                    ReferencedComponentInstances.Add(instance);
                    FreewayComponent component = instance.Child as FreewayComponent;
                    if (component != null)
                        component.InstanceCount++;
                    ((FreewayDocument)Document).ComponentCount++;
                }
            }
        }

        /// <summary>A copy of the component (as a deep clone makes it) under its names.</summary>
        public override object Clone()
        {
            FreewayComponent copy = (FreewayComponent)base.Clone();
            copy.FreewayName = FreewayName;
            copy.FreewayDisplayName = FreewayDisplayName;
            copy.TCFileName = TCFileName;
            return copy;
        }

        /// <summary>Notes the body as changed.</summary>
        public void CacheModifiedBody(FreewayBody body)
        {
            FreewayBodies bodies = Bodies as FreewayBodies;
            if (bodies != null)
                bodies.CacheModifiedBody(body);
        }

        /// <summary>Refreshes the component's node in the browser (nothing to do here: its surface groups tell the browser
        /// of the groups and bodies they take in or give up).</summary>
        public void UpdateBrowser()
        {
        }

        /// <summary>The component's face of the tag, or null (the kernel holds no faces here).</summary>
        public FreewayFace GetFaceFromId(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType face)
        {
            return null;
        }
        protected override Autodesk.Catalyst.Components.Core.GraphicsSystem.Graphics2DResourceCollection CreateImages()
        {
            return new FreewayCanvases(this);
        }

        /// <summary>The canvases (images placed in the model) of the component.</summary>
        public new FreewayCanvases Images
        {
            get { return (FreewayCanvases)base.Images; }
        }
        /// <summary>The application of the component's document.</summary>
        public Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get { return Document == null ? null : Document.Application; }
        }
        #region browser
        public string FreewayEditableName
        {
            get { return FreewayDisplayName; }
            set { FreewayDisplayName = value; }
        }

        public bool FreewayObjectVisible { get; set; } = true;

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        /// <summary>What the browser shows under the component, in order: its origin folder, work geometry, bodies
        /// (those in no surface group), surfaces node, sketches group, features, the instances placed in it, its
        /// canvases and its constraints folder.</summary>
        public List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> BrowseableObjects()
        {
            List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> objects = new List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject>();
            foreach (System.Collections.IEnumerable group in new System.Collections.IEnumerable[] { new[] { mOrigin }, mWorkFeatures, Bodies, new[] { FreewaySurfaceGroups }, new[] { mSketches }, mFeatures, ReferencedComponentInstances })
            {
                foreach (object item in group)
                {
                    Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject browsable = item as Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject;
                    if (browsable != null && (!(item is FreewayBody) || browsable.BrowserParent() == this))
                        objects.Add(browsable);
                }
            }
            objects.Add(Images);
            objects.Add(mAssyConstraints);
            objects.Add(mFreewaySectionGroup);
            return objects;
        }

        public Autodesk.Catalyst.Components.Core.Utility.PathedObject GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath)
        {
            return browserOccurencePath;
        }

        public Dictionary<string, string> Info()
        {
            return new Dictionary<string, string>();
        }

        public Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.Component;
        }

        public object BrowserParent()
        {
            return Document;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
        #endregion

        public void AddBody(FreewayBody body)
        {
            Bodies.Add(body);
        }

        /// <summary>The id of the last feature made in the component.</summary>
        public int CurFeatureId { get; set; }

        public void AddFeature(FreewayFeature feature)
        {
            feature.Component = this;
            mFeatures.Add(feature);
            if (feature.FeatureId > CurFeatureId)
            {
                CurFeatureId = feature.FeatureId;
            }
        }

        public bool Modified { get; set; }

        private readonly List<Freeway3DADimension> mFreewayDimensions = new List<Freeway3DADimension>();

        /// <summary>The 3-D annotation dimensions placed in the component.</summary>
        public List<Freeway3DADimension> FreewayDimensions
        {
            get { return mFreewayDimensions; }
        }
    }
}
