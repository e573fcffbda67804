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

        /// <summary>The checksum text of the tagged body; false (and an empty text) when the kernel holds no such body.</summary>
        public static bool GetChecksumFromBody(TagIdType bodyTag, out string checksum)
        {
            checksum = string.Empty;
            return false;
        }

        /// <summary>Whether the tagged body is a double-sided sheet; false for a body the kernel does not hold.</summary>
        public static bool IsBodyDoubleSided(TagIdType bodyTag)
        {
            return false;
        }

        /// <summary>Compares two checksum texts line by line; the differing lines go to the result text.</summary>
        public static bool CompareChecksum(string checksum, string otherChecksum, out string result)
        {
            string[] lines = (checksum ?? string.Empty).Split('\n');
            string[] otherLines = (otherChecksum ?? string.Empty).Split('\n');
            System.Text.StringBuilder differences = new System.Text.StringBuilder();
            for (int i = 0; i < System.Math.Max(lines.Length, otherLines.Length); ++i)
            {
                string line = i < lines.Length ? lines[i] : string.Empty;
                string otherLine = i < otherLines.Length ? otherLines[i] : string.Empty;
                if (line != otherLine)
                    differences.Append("\n").Append(line).Append(" <> ").Append(otherLine);
            }
            result = differences.ToString();
            return result.Length == 0;
        }

        /// <summary>The faces of the tagged body (or of the tagged face's blend) that seed a blend badly; none for an entity the kernel does not hold.</summary>
        public static List<TagIdType> GetBadBlendSeedFaces(TagIdType tag)
        {
            return new List<TagIdType>();
        }

        /// <summary>Whether the tagged face is a fillet (blend) face; false for a face the kernel does not hold.</summary>
        public static bool IsFilletFace(TagIdType faceTag)
        {
            return false;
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

        /// <summary>Whether the tagged edge bounds one face only (an open edge of a surface); no edges here.</summary>
        public static bool IsEdgeFreeEdge(TagIdType edgeTag)
        {
            return false;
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

        /// <summary>Whether the tagged face is a fillet face that can be reblended; the kernel holds no faces here, so no.</summary>
        public static bool IsReblendFilletFace(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>The tagged blend face's convexity: -1 convex, 1 concave, 0 neither (no faces here, so neither).</summary>
        public static int GetReblendFaceConvexity(TagIdType faceTag)
        {
            return 0;
        }

        // The feature-attribute readers below take an ACIS attribute by pointer. The kernel here
        // holds no bodies, so no such attribute exists to be read.
        public static unsafe char[] GetFeatureType(ATTRIB_FEAT_TAG* featureTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }

        public static unsafe FeatureHoleTypeEnum GetHoleType(ATTRIB_HOLE_FEAT_TAG* holeTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }

        public static unsafe ATTRIB_FILLET_FEAT_TAG.OperationEnum GetFilletType(ATTRIB_FILLET_FEAT_TAG* filletTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }

        public static unsafe double GetConstFilletRadius(ATTRIB_FILLET_FEAT_TAG* filletTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }

        public static unsafe double FHGetSimpleHoleMinorRadius(ATTRIB_HOLE_FEAT_TAG* holeTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }

        public static unsafe double GetSimpleHoleDepth(ATTRIB_HOLE_FEAT_TAG* holeTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }

        public static unsafe double FHGetCBHoleFaceMinorRadius(ATTRIB_CBORE_HOLE_FEAT_TAG* cboreTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }

        public static unsafe double GetCBHoleFaceDepth(ATTRIB_CBORE_HOLE_FEAT_TAG* cboreTag)
        {
            throw new System.NotSupportedException("No ACIS feature attributes in the kernel stand-in.");
        }
    
        /// <summary>Whether the tagged face is cylindrical (the kernel holds no faces here).</summary>
        public static bool IsFaceCylindrical(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>Whether the tagged face is conical (the kernel holds no faces here).</summary>
        public static bool IsFaceConical(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>Whether the tagged face is spherical (the kernel holds no faces here).</summary>
        public static bool IsFaceSpherical(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>The plane tangent to the tagged face at the point, or null.</summary>
        public static BoundedPlane GetTangentPlaneInfo(TagIdType faceTag, Point3d point)
        {
            return null;
        }

        /// <summary>The size of the tagged face's bounding box; 0 for a face the kernel does not hold.</summary>
        public static double GetBBSizeForFace(TagIdType faceTag)
        {
            return 0;
        }

        /// <summary>Fills in the tagged cylindrical face's radius, origin, axis and sense; leaves them for a face the kernel does not hold.</summary>
        public static void GetCylinderInfo(TagIdType faceTag, ref double radius, ref Point3d origin, ref Vector3d axis, ref bool reversed)
        {
        }

        /// <summary>The base radius of the tagged conical face; 0 for a face the kernel does not hold.</summary>
        public static double GetConeBaseRadius(TagIdType faceTag)
        {
            return 0;
        }

        /// <summary>The axis of the tagged conical face; zero for a face the kernel does not hold.</summary>
        public static Vector3d GetConeAxis(TagIdType faceTag)
        {
            return new Vector3d(0, 0, 0);
        }

        /// <summary>The base point of the tagged conical face; the origin for a face the kernel does not hold.</summary>
        public static Point3d GetConeBasePoint(TagIdType faceTag)
        {
            return Point3d.kOrigin;
        }

        /// <summary>Fills in the tagged spherical face's center and radius; leaves them for a face the kernel does not hold.</summary>
        public static void GetSphereDefinition(TagIdType faceTag, ref Point3d center, ref double radius)
        {
        }

        /// <summary>The normal of the tagged face at the point; zero for a face the kernel does not hold.</summary>
        public static Vector3d GetFaceNormalVector(TagIdType faceTag, Point3d point)
        {
            return new Vector3d(0, 0, 0);
        }

        /// <summary>A point on the tagged face; the origin for a face the kernel does not hold.</summary>
        public static Point3d GetFacePoint(TagIdType faceTag)
        {
            return Point3d.kOrigin;
        }

        /// <summary>The start point of the tagged edge; the origin for an edge the kernel does not hold.</summary>
        public static Point3d GetEdgeStartPos(TagIdType edgeTag)
        {
            return Point3d.kOrigin;
        }

        /// <summary>The end point of the tagged edge; the origin for an edge the kernel does not hold.</summary>
        public static Point3d GetEdgeEndPos(TagIdType edgeTag)
        {
            return Point3d.kOrigin;
        }

        /// <summary>The position of the tagged vertex; the origin for a vertex the kernel does not hold.</summary>
        public static Point3d GetPosFromVertex(TagIdType vertexTag)
        {
            return Point3d.kOrigin;
        }

        /// <summary>Adds the tags of the faces that meet at the tagged edge (none: the kernel holds no bodies).</summary>
        public static void GetFacesFromEdge(TagIdType edgeTag, ref List<TagIdType> faceTags)
        {
        }

        /// <summary>Adds the tags of the faces next to the tagged face (none: the kernel holds no bodies).</summary>
        public static void GetFacesFromFace(TagIdType faceTag, ref List<TagIdType> faceTags)
        {
        }

        /// <summary>Adds the tags of the faces of the tagged body (none: the kernel holds no bodies).</summary>
        public static void GetFacesFromBody(TagIdType bodyTag, ref List<TagIdType> faceTags)
        {
        }

        /// <summary>Adds the tags of the faces that meet the tagged face smoothly (none: the kernel holds no bodies).</summary>
        public static void GetTangentFaces(TagIdType faceTag, ref List<TagIdType> faceTags, bool includeSelf)
        {
        }

        /// <summary>Adds the tags of the edges bounding the tagged face (none: the kernel holds no bodies).</summary>
        public static void GetEdgesFromFace(TagIdType faceTag, ref List<TagIdType> edgeTags)
        {
        }

        /// <summary>Adds the tags of the edges smoothly joined to the tagged edge (none: the kernel holds no bodies).</summary>
        public static void GetSmoothEdges(TagIdType edgeTag, ref List<TagIdType> edgeTags)
        {
        }

        /// <summary>
        /// Adds the tags of the faces of the protrusion (direction 1) or depression (-1) the tagged face
        /// belongs to (none: the kernel holds no bodies).
        /// </summary>
        public static bool GetExtrusionForFace(TagIdType faceTag, ref List<TagIdType> faceTags, int direction, bool includeSelf)
        {
            return false;
        }

        /// <summary>
        /// Adds, per inner loop of the tagged face, the tags of the faces of the protrusion (direction 1) or
        /// depression (-1) the loop bounds (none: the kernel holds no bodies).
        /// </summary>
        public static void GetExtrusionForFaceUsingInternalLoop(TagIdType faceTag, ref List<List<TagIdType>> extrusions, int direction)
        {
        }

        /// <summary>The kernel makes a body with no faces; null, as there is no kernel here.</summary>
        public static TagIdType MakeEmptyBody(FINameTagDatabase tagDatabase)
        {
            return null;
        }

        /// <summary>The kernel copies the body; null, as there is no kernel here.</summary>
        public static TagIdType MakeCopyBody(FINameTagDatabase tagDatabase, TagIdType bodyTag)
        {
            return null;
        }

        /// <summary>The kernel copies a body of another document; null, as there is no kernel here.</summary>
        public static TagIdType MakeCopyBodyAcrossDocument(int sourceCookie, TagIdType bodyTag, FINameTagDatabase tagDatabase, int targetCookie)
        {
            return null;
        }

        /// <summary>The number of separate solids of the tagged body (0: the kernel holds no bodies).</summary>
        public static int GetNumberOfLumps(TagIdType bodyTag)
        {
            return 0;
        }

        /// <summary>Whether the tag names a face of a body the kernel holds (none here).</summary>
        public static bool IsFaceValid(TagIdType faceTag)
        {
            return false;
        }

        /// <summary>The radius of the tagged fillet face (0: the kernel holds no bodies).</summary>
        public static double GetReblendFilletFaceRadius(TagIdType faceTag)
        {
            return 0;
        }

        /// <summary>Whether the two tagged edges are on one body (no bodies held: false).</summary>
        public static bool DoEdgesBelongToSameBody(TagIdType edgeTag, TagIdType otherEdgeTag)
        {
            return false;
        }

        /// <summary>Whether the two tagged edges can be extended perpendicular together (no bodies held: false).</summary>
        public static bool IsEdgesValidForPerpendicularExtension(TagIdType edgeTag, TagIdType otherEdgeTag)
        {
            return false;
        }

        /// <summary>The tangent of the tagged edge at the point, along the face (no bodies held: tangent left as it is).</summary>
        public static void GetEdgeTangent(TagIdType edgeTag, TagIdType faceTag, Point3d point, ref Vector3d tangent)
        {
        }

        /// <summary>Whether the tagged body is a closed solid (no bodies held: false).</summary>
        public static bool IsSolidBody(TagIdType bodyTag)
        {
            return false;
        }

        /// <summary>Whether the tagged body is closed (no bodies held: false).</summary>
        public static bool IsClosedBody(TagIdType bodyTag)
        {
            return false;
        }

        /// <summary>Whether the ray hits the body, and where (no bodies held: no hit).</summary>
        public static bool HitBody(FIBody body, Ray3d ray, ref Point3d hit, double tolerance)
        {
            return false;
        }

        /// <summary>Whether the two tagged faces share an edge (no bodies held: false).</summary>
        public static bool IsFacesConnected(TagIdType faceTag, TagIdType otherFaceTag)
        {
            return false;
        }

        /// <summary>Adds the faces of the quilt (the faces stitched to it) of the tagged face (no bodies held: none).</summary>
        public static void GetFaceQuilt(TagIdType faceTag, ref List<TagIdType> quiltFaces)
        {
        }

        /// <summary>A point that identifies the tagged face (no bodies held: false, point left as it is).</summary>
        public static bool GenerateFaceSignature(TagIdType faceTag, ref Point3d point)
        {
            return false;
        }
    }
}
