// Stand-in for the modeller's kernel: body queries by tag. It holds no bodies, so a tag names no
// geometry here.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIBodyUtil
{
    public static class FIBodyUtility
    {
        /// <summary>The curve of the tagged edge, or null.</summary>
        public static Curve3d GetEdgeSegment(TagIdType edgeTag)
        {
            return null;
        }

        /// <summary>
        /// Widens min and max to the extent of the tagged bodies; bodies the kernel does not hold
        /// add nothing.
        /// </summary>
        public static void GetBodiesExtent(List<TagIdType> bodyTags, ref Point3d min, ref Point3d max)
        {
        }

        /// <summary>The tag of the body the tagged face lies on, or null.</summary>
        public static TagIdType GetBodyFromFace(TagIdType faceTag)
        {
            return null;
        }

        /// <summary>The tag of the body the tagged edge lies on, or null.</summary>
        public static TagIdType GetBodyFromEdge(TagIdType edgeTag)
        {
            return null;
        }

        /// <summary>The surface of the tagged face, or null.</summary>
        public static Surface GetSurface(TagIdType faceTag)
        {
            return null;
        }
    
        /// <summary>Whether the tag names an edge of a body the kernel holds.</summary>
        public static bool IsEdge(TagIdType edgeTag)
        {
            return false;
        }

        /// <summary>Whether the tag names a face of a body the kernel holds.</summary>
        public static bool IsFace(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>The plane of the tagged planar face, or null (the kernel holds no faces here).</summary>
        public static BoundedPlane GetPlaneInfo(TagIdType faceTag)
        {
            return null;
        }
}
}
