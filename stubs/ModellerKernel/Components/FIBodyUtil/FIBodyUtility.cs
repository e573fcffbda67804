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

        /// <summary>The box around the tagged face; empty, as the kernel holds no faces here.</summary>
        public static BoundBlock3d GetBoundingBox(TagIdType faceTag)
        {
            return new BoundBlock3d();
        }

        /// <summary>The face normal at the point as an axis, or null (no faces here).</summary>
        public static Line3d GetNormalAxisInfo(TagIdType faceTag, Point3d point)
        {
            return null;
        }

        public static bool IsEdgeLinear(TagIdType edgeTag)
        {
            return false;
        }

        public static bool IsEdgeCircular(TagIdType edgeTag)
        {
            return false;
        }

        /// <summary>Centre, axis and radius of a circular edge; false, as the kernel holds no edges here.</summary>
        public static bool GetCircularEdgeDefinition(TagIdType edgeTag, ref Point3d basePoint, ref Vector3d axis, ref double radius)
        {
            return false;
        }

        /// <summary>Whether the tagged body is an open surface (sheet); the kernel holds no bodies here, so no.</summary>
        public static bool IsSurfaceBody(TagIdType bodyTag)
        {
            return false;
        }

        /// <summary>Whether the tagged face is planar; the kernel holds no faces here, so no.</summary>
        public static bool IsFacePlanar(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>Whether the tagged spline face is flat; the kernel holds no faces here, so no.</summary>
        public static bool IsFacePlanarBS3(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>Whether the faces can be taken out of their body; the kernel holds no faces here, so no.</summary>
        public static bool IsFaceListRemovable(List<TagIdType> faceTags)
        {
            return false;
        }

        /// <summary>A point on the faces and the normal there; with no faces held, point and normal stay as given.</summary>
        public static void GetSpecialPointAndNormal(List<TagIdType> faceTags, ref Point3d point, ref Vector3d normal)
        {
        }

        /// <summary>The plane of the tagged face aligned to the ray from the origin, or null (no faces here).</summary>
        public static Plane GetAlignedPlane(TagIdType faceTag, Vector3d ray, Point3d origin)
        {
            return null;
        }

        /// <summary>Fills the face's edge loops and each curve's edge tag; the kernel holds no faces here, so none.</summary>
        public static void GetFaceEdgeCurves(TagIdType faceTag, bool includeInner, List<List<Curve3d>> loops, Dictionary<Curve3d, TagIdType> edgeByCurve)
        {
        }
    }
}
