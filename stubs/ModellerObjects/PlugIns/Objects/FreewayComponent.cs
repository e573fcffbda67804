// Stand-in for the modeller's object model: a component of the design and what it holds.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayComponent : ComponentDefinition
    {
        private readonly FreewayAnnotationPlanes mAnnotationPlanes = new FreewayAnnotationPlanes();
        private readonly FreewayMeshBodies mMeshBodies;
        private readonly Sketches mSketches = new Sketches();
        private readonly FreewayRelationships mRelationships = new FreewayRelationships();
        private readonly FreewayFeatures mFeatures = new FreewayFeatures();
        private readonly FreewayWorkFeatures mWorkFeatures = new FreewayWorkFeatures();
        private readonly FreewayWorkFeatures mOrigin = new FreewayWorkFeatures();
        private readonly FreewayAssyConstraints mAssyConstraints = new FreewayAssyConstraints();

        public FreewayComponent(FreewayDocument document)
            : base(document)
        {
            mMeshBodies = new FreewayMeshBodies(this);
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

        public ProteinMaterial ProteinMaterial { get; set; }

        public ProteinMaterialResolution ProteinMaterialResolution { get; set; }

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
}
}
