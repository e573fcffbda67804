// Stand-in for the modeller's object model: an annotation plane and the 3-D dimensions placed on it.
// Its references (tagged faces or edges) are followed by the modelling kernel, which is not here,
// so updating from them leaves the plane where it is; it has no display node of its own.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAnnotationPlane : AnnotationPlane
    {
        private readonly List<StorageObjectHandle<Freeway3DADimension>> mDimensions = new List<StorageObjectHandle<Freeway3DADimension>>();
        private readonly List<FreewayTrackInstEnt> mTrackers = new List<FreewayTrackInstEnt>();
        private readonly List<TagIdType> mTagIds = new List<TagIdType>();

        public FreewayAnnotationPlane()
        {
        }

        /// <summary>A plane of the component (added to its annotation planes), tied to the tagged
        /// entities the trackers follow.</summary>
        public FreewayAnnotationPlane(FreewayComponent component, Autodesk.Catalyst.Components.Core.Math.BoundedPlane location, List<FreewayTrackInstEnt> trackers, List<TagIdType> tagIds, AssociateType assocType)
        {
            Component = component;
            Location = location;
            mTrackers.AddRange(trackers);
            mTagIds.AddRange(tagIds);
            AssocType = assocType;
            Visible = true;
            component.AnnotationPlanes.Add(this);
        }

        public FreewayComponent Component { get; private set; }

        public AssociateType AssocType { get; private set; }

        /// <summary>Whether the plane is being placed (shown for direct editing).</summary>
        public bool IsCreating { get; set; }

        public bool DrawCorner { get; set; }

        public bool Visible { get; set; }

        /// <summary>The plane the annotations lie on, as tied to its references.</summary>
        public Autodesk.Catalyst.Components.Core.Math.BoundedPlane AssociativePlane()
        {
            return Location;
        }

        public void AddFreeway3DADimension(Freeway3DADimension dimension)
        {
            mDimensions.Add(dimension);
        }

        public void RemoveFreeway3DADimension(Freeway3DADimension dimension)
        {
            mDimensions.Remove(dimension);
        }

        /// <summary>Follows the references to where their geometry is now (none here).</summary>
        public void UpdateFromReferences()
        {
        }

        /// <summary>Brings the plane's dimensions up to date.</summary>
        public void UpdateDimensions()
        {
            foreach (Freeway3DADimension dimension in mDimensions)
                dimension.UpdateFromReferences();
        }

        /// <summary>Drops the name tags the kernel generated for the plane's references.</summary>
        public void RemoveGenTags()
        {
        }

        public void UpdateAnnotationPlaneDisplayNode()
        {
        }

        /// <summary>The plane patch the annotations lie on.</summary>
        public Autodesk.Catalyst.Components.Core.Math.BoundedPlane Location { get; set; }

        public List<StorageObjectHandle<Freeway3DADimension>> Freeway3DADimensions
        {
            get { return mDimensions; }
        }

        /// <summary>The name the plane's dimensions are filed under in the drawing.</summary>
        public string AnnotationPlaneName { get; set; }

        /// <summary>From the plane's component to the world (the root component's: none).</summary>
        public Autodesk.Catalyst.Components.Core.Math.Matrix3d NetTransformation { get; set; } = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;

        /// <summary>The plane's normal in the world.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Vector3d WorldPlaneNormal
        {
            get { return NetTransformation * Location.normal; }
        }

        /// <summary>A point of the plane in the world.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d WorldPointOnPlane
        {
            get { return NetTransformation * Location.pointOnPlane; }
        }

        /// <summary>The circle the plane's drawn extent must hold (last asked).</summary>
        public Autodesk.Catalyst.Components.Core.Math.CircArc3d ExtentCircle { get; private set; }

        /// <summary>Grows the plane's drawn extent to hold the circle (a dimension's bounds) on the plane.</summary>
        public void Compute(Autodesk.Catalyst.Components.Core.Math.CircArc3d circle, Autodesk.Catalyst.Components.Core.Math.BoundedPlane plane)
        {
            ExtentCircle = circle;
        }
    }
}
