// Stand-in for the modeller's object model: a plane patch tied to the faces or edges (by tag, each
// through an occurrence path) it was taken from.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class AssociativeBoundedPlane : BoundedPlane
    {
        public AssociativeBoundedPlane(FreewayDocument document, BoundedPlane plane, List<TagIdType> objectIds, List<FreewayOccurrencePath> objectPaths, AssociateType assocType)
            : base(plane.pointOnPlane, plane.directionU, plane.directionV)
        {
            point1 = plane.point1;
            point2 = plane.point2;
            point3 = plane.point3;
            point4 = plane.point4;
            ObjectIds = objectIds;
            ObjectPaths = objectPaths;
            AssocType = assocType;
        }

        public List<TagIdType> ObjectIds { get; private set; }

        public List<FreewayOccurrencePath> ObjectPaths { get; private set; }

        public AssociateType AssocType { get; private set; }

        /// <summary>The patch in the coordinates of the root: moved by the placement of the first
        /// reference's occurrence (unmoved without one).</summary>
        public BoundedPlane GetTransformedPlane()
        {
            if (ObjectPaths == null || ObjectPaths.Count == 0 || ObjectPaths[0] == null)
                return transformBy(Matrix3d.Identity);
            return transformBy(ObjectPaths[0].NetTransformation);
        }
    }
}
