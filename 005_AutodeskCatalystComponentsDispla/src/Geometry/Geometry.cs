using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.BoundingGeometry;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Bounds = Autodesk.Catalyst.Components.Display.Common.Bounds;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
  /// <summary>Base class for all geometric entities</summary>
  public abstract class Geometry : Referenced, IRenderCacheContainer, IVisitableGeometry, IVisitable
  {
    public const byte PickPriorityModifier = 10;
    public const byte PickPriorityText = 20;
    public const byte PickPriorityVertex = 30;
    public const byte PickPriorityEdge = 40;
    public const byte PickPriorityFace = 50;

    private TriMeshSpaceIndex mTriMeshSpaceIndex;
    private byte miPickPriority;
    protected Bounds mBounds;
    private IRenderCacheForVertexBuffer mRenderCacheForFrontVertexBuffer;
    private IRenderCacheForIndexBuffer mRenderCacheForIndexBuffer;
    private IRenderCacheForGeometryDef mRenderCacheForGeometryDef;
    private List<IRenderCacheForVertexBuffer> mDecalVertexBuffer;

    private event RenderCacheDirtyEventHandler mRenderCacheDirtyEvent;

    public Geometry(IStorageProvider provider) : base(provider)
    {
      mDecalVertexBuffer = new List<IRenderCacheForVertexBuffer>();
    }

    public Geometry(IRegisteredTypeActivationContext context) : base(context)
    {
      mDecalVertexBuffer = new List<IRenderCacheForVertexBuffer>();
    }

    /// <summary>Create a simple colored RGB triad.</summary>
    public static Geometry CreateTriad(IStorageProvider provider)
    {
      return CreateTriad(provider, new Point3d(0, 0, 0));
    }

    /// <summary>Create a simple colored RGB triad.</summary>
    public static Geometry CreateTriad(IStorageProvider provider, Point3d pt)
    {
      var lineSet = new Lines(provider, LineFormat.V3C32);
      lineSet.PrimitiveCount = 3;
      float[] vertices =
        {
          (float)pt.x,     (float)pt.y,     (float)pt.z,
          (float)pt.x + 1, (float)pt.y,     (float)pt.z,
          (float)pt.x,     (float)pt.y + 1, (float)pt.z,
          (float)pt.x,     (float)pt.y,     (float)pt.z + 1
        };
      Color[] colors =
        {
          Color.White,
          Color.Red,
          Color.Green,
          Color.Blue
        };
      int[] indices =
        {
          0, 1, 0, 2, 0, 3
        };
      lineSet.Positions = vertices;
      lineSet.Colors = colors;
      lineSet.Indices = indices;
      return lineSet;
    }

    /// <summary>Create simple default 20x10 sphere of radius 0.5 at the origin.</summary>
    public static Triangles CreateSphere(IStorageProvider provider)
    {
      return CreateSphere(provider, new Point3d(0, 0, 0), 0.5);
    }

    /// <summary>Create simple default 20x10 sphere of specified radius at the specified point.</summary>
    public static Triangles CreateSphere(IStorageProvider provider, Point3d pt, double fRadius)
    {
      return CreateSphere(provider, pt, fRadius, 20, 10);
    }

    /// <summary>Create  sphere of specified radius with given radial and lateral segment count at the 
    /// speciifed point.</summary>
    public static Triangles CreateSphere(IStorageProvider provider, Point3d pt, double fRadius,
      int nRadialSegments, int nLateralSegments)
    {
      var triangles = new Triangles(provider, TriangleFormat.V3N3F2);
      // nRadialSegments must be at least 1 and nLateralSegments at least 2; below that the counts
      // go negative or divide by zero.
      double dDeltaLong = 2*Math.PI/nRadialSegments;
      double dDeltaLat = Math.PI/nLateralSegments;

      // Initialize buffers
      int vertexCount = 2 + (nRadialSegments*(nLateralSegments - 1));
      // Each meridian gets one triangle at each pole plus two per band between its rings; with
      // 20x10 that is 20*2 + 20*2*8 = 360 triangles over 2 + 20*9 = 182 vertices.
      int indexCount = nRadialSegments*2 + nRadialSegments*2*(nLateralSegments - 2);
      var vertices = new float[vertexCount*3];
      var normals = new float[vertexCount*3];
      var texCoords = new float[vertexCount*2];
      var indices = new int[indexCount*3];
      int iv = 0, @in = 0, ic = 0;

      // Store first vertex and normal
      vertices[iv++] = (float)pt.x + 0;
      vertices[iv++] = (float)pt.y + 0;
      vertices[iv++] = (float)(pt.z + fRadius);
      normals[@in++] = 0;
      normals[@in++] = 0;
      normals[@in++] = 1;
      texCoords[ic++] = 0;
      texCoords[ic++] = 0;

      // Create the body vertices
      int de;
      double dBodyU, dBodyV;
      for (int n = 0; n < nRadialSegments; n++)
      {
        // Start of segment variables
        double dLong = n*dDeltaLong;
        dBodyU = 0;

        // End of segment variables
        de = n + 1;
        dBodyV = 0;
        // dBodyU is the U of the meridian's end (n + 1), so the first meridian gets U = 1/n rather
        // than 0.
        dBodyU = de/(double)nRadialSegments;

        // Create the body vertices
        for (int e = 0; e < nLateralSegments - 1; e++)
        {
          // Latitude starts one step below the north pole and walks south; the poles themselves
          // are stored once, as the first and last vertex.
          double dLat = (Math.PI/2) - dDeltaLat - (dDeltaLat*e);

          double nX = Math.Cos(dLong)*Math.Cos(dLat);
          double nY = Math.Sin(dLong)*Math.Cos(dLat);
          double nZ = Math.Sin(dLat);
          vertices[iv++] = (float)(pt.x + (nX*fRadius));
          vertices[iv++] = (float)(pt.y + (nY*fRadius));
          vertices[iv++] = (float)(pt.z + (nZ*fRadius));
          normals[@in++] = (float)nX;
          normals[@in++] = (float)nY;
          normals[@in++] = (float)nZ;
          dBodyV = (e + 1)/(double)nLateralSegments;
          texCoords[ic++] = (float)dBodyU;
          texCoords[ic++] = (float)dBodyV;
        }
      }

      // Store last vertex and normal
      texCoords[ic++] = 1;
      texCoords[ic++] = 1;
      vertices[iv++] = (float)pt.x;
      vertices[iv++] = (float)pt.y;
      vertices[iv++] = (float)(pt.z - fRadius);
      normals[@in++] = 0;
      normals[@in++] = 0;
      normals[@in++] = -1;

      // Create the faces
      int x;
      int index = 0;

      // First Geom Set
      for (x = 0; x < nRadialSegments; x++)
      {
        indices[index++] = 0;
        indices[index++] = 1 + (x*(nLateralSegments - 1));
        // Index math for the ring joins: the % binds tighter than *, so (x + 1)%nRadialSegments
        // picks the next meridian and the last one wraps to meridian 0, closing the sphere seam
        // without duplicate vertices.
        indices[index++] = 1 + ((x + 1)%nRadialSegments*(nLateralSegments - 1));
        // Second triangle of each meridian fans around the south pole, which is always the last
        // vertex (vertexCount - 1), joining the lowest ring of this and the next meridian.
        indices[index++] = vertexCount - 1;
        indices[index++] = 1 + ((x + 1)%nRadialSegments*(nLateralSegments - 1)) + (nLateralSegments - 2);
        indices[index++] = 1 + (x*(nLateralSegments - 1)) + (nLateralSegments - 2);
      }

      // For each remaining shell
      // For each provided longitude segment description
      for (x = 0; x < nRadialSegments; x++)
      {
        for (int y = 0; y < nLateralSegments - 2; y++)
        {
          // Vertex 1 + x*(nLateralSegments - 1) + y is ring y of meridian x; each band quad is
          // split into two triangles sharing the diagonal from ring y of x to ring y+1 of the next
          // meridian.
          indices[index++] = 1 + (x*(nLateralSegments - 1)) + y;
          indices[index++] = 2 + (x*(nLateralSegments - 1)) + y;
          indices[index++] = 2 + ((x + 1)%nRadialSegments*(nLateralSegments - 1)) + y;

          indices[index++] = 1 + (x*(nLateralSegments - 1)) + y;
          indices[index++] = 2 + ((x + 1)%nRadialSegments*(nLateralSegments - 1)) + y;
          indices[index++] = 1 + ((x + 1)%nRadialSegments*(nLateralSegments - 1)) + y;
        }
      }
      // Initialize
      // Prepare the triangle buffer
      triangles.PrimitiveCount = indexCount;
      triangles.Positions = vertices;
      triangles.Normals = normals;
      triangles.Indices = indices;
      triangles.TextureCoordinates = texCoords;
      return triangles;
    }

    /// <summary>Create simple default 1x1x1 centered at the origin.</summary>
    public static Triangles CreateBox(IStorageProvider provider)
    {
      return CreateBox(provider, new Point3d(0, 0, 0), 1);
    }

    /// <summary>Create simple cube of given size centered at given point.</summary>
    public static Triangles CreateBox(IStorageProvider provider, Point3d pt, double fSize)
    {
      var triangles = new Triangles(provider, TriangleFormat.V3N3F2);
      triangles.PrimitiveCount = 12;
      // fSize becomes a half-extent, so a size of 1 gives corners at plus and minus 0.5 around pt.
      fSize *= 0.5;
      // Every face has its own four corners, 24 vertices in all, so each can carry a flat normal;
      // the corners are not shared between faces.
      float[] vertices =
        {
          (float)(-fSize + pt.x), (float)(-fSize + pt.y), (float)(fSize + pt.z),
          (float)(fSize + pt.x),  (float)(-fSize + pt.y), (float)(fSize + pt.z),
          (float)(-fSize + pt.x), (float)(fSize + pt.y),  (float)(fSize + pt.z),
          (float)(fSize + pt.x),  (float)(fSize + pt.y),  (float)(fSize + pt.z),

          (float)(-fSize + pt.x), (float)(-fSize + pt.y), (float)(-fSize + pt.z),
          (float)(fSize + pt.x),  (float)(-fSize + pt.y), (float)(-fSize + pt.z),
          (float)(-fSize + pt.x), (float)(fSize + pt.y),  (float)(-fSize + pt.z),
          (float)(fSize + pt.x),  (float)(fSize + pt.y),  (float)(-fSize + pt.z),

          (float)(fSize + pt.x),  (float)(-fSize + pt.y), (float)(fSize + pt.z),
          (float)(fSize + pt.x),  (float)(-fSize + pt.y), (float)(-fSize + pt.z),
          (float)(fSize + pt.x),  (float)(fSize + pt.y),  (float)(fSize + pt.z),
          (float)(fSize + pt.x),  (float)(fSize + pt.y),  (float)(-fSize + pt.z),

          (float)(-fSize + pt.x), (float)(-fSize + pt.y), (float)(fSize + pt.z),
          (float)(-fSize + pt.x), (float)(-fSize + pt.y), (float)(-fSize + pt.z),
          (float)(-fSize + pt.x), (float)(fSize + pt.y),  (float)(fSize + pt.z),
          (float)(-fSize + pt.x), (float)(fSize + pt.y),  (float)(-fSize + pt.z),

          (float)(-fSize + pt.x), (float)(fSize + pt.y),  (float)(fSize + pt.z),
          (float)(fSize + pt.x),  (float)(fSize + pt.y),  (float)(fSize + pt.z),
          (float)(-fSize + pt.x), (float)(fSize + pt.y),  (float)(-fSize + pt.z),
          (float)(fSize + pt.x),  (float)(fSize + pt.y),  (float)(-fSize + pt.z),

          (float)(-fSize + pt.x), (float)(-fSize + pt.y), (float)(fSize + pt.z),
          (float)(fSize + pt.x),  (float)(-fSize + pt.y), (float)(fSize + pt.z),
          (float)(-fSize + pt.x), (float)(-fSize + pt.y), (float)(-fSize + pt.z),
          (float)(fSize + pt.x),  (float)(-fSize + pt.y), (float)(-fSize + pt.z)
        };
      float[] normals =
        {
          // front quad normals
          0, 0, 1,
          0, 0, 1,
          0, 0, 1,
          0, 0, 1,
          // back quad normals
          0, 0, -1,
          0, 0, -1,
          0, 0, -1,
          0, 0, -1,
          // right quad normals
          1, 0, 0,
          1, 0, 0,
          1, 0, 0,
          1, 0, 0,
          // left quad normals
          -1, 0, 0,
          -1, 0, 0,
          -1, 0, 0,
          -1, 0, 0,
          // top quad normals
          0, 1, 0,
          0, 1, 0,
          0, 1, 0,
          0, 1, 0,
          // bottom quad normals
          0, -1, 0,
          0, -1, 0,
          0, -1, 0,
          0, -1, 0
        };
      int[] indices =
        {
          0, 1, 2,
          2, 1, 3,

          5, 4, 6,
          5, 6, 7,

          8, 9, 10,
          10, 9, 11,

          13, 12, 14,
          13, 14, 15,

          16, 17, 18,
          18, 17, 19,

          21, 20, 22,
          21, 22, 23
        };
      // Prepare the triangle buffer
      triangles.Positions = vertices;
      triangles.Normals = normals;
      triangles.Indices = indices;

      return triangles;
    }

    /// <summary>Create 20x20 quad with 2 triangles in the XY plane centered at the origin.</summary>
    public static Geometry CreatePlane(IStorageProvider provider)
    {
      return CreatePlane(provider, new Point3d(-10, -10, 0), new Point3d(10, -10, 0), new Point3d(10, 10, 0),
        new Point3d(-10, 10, 0));
    }

    /// <summary>Create trimesh from given vertices.</summary>
    public static Triangles CreatePlane(IStorageProvider provider, Point3d p1, Point3d p2, Point3d p3, Point3d p4)
    {
      // As a fan the four corners give two triangles, (p1,p2,p3) and (p1,p3,p4); the points should
      // be given in order around the quad.
      var triangles = new Triangles(provider, TriangleFormat.Fan);
      triangles.PrimitiveCount = 2;

      var edge1 = p2 - p1;
      var edge2 = p4 - p1;
      // The normal comes from p1's two edges only, so it is exact only when the four points lie in
      // one plane.
      var normal = edge1.crossProduct(edge2).normal();

      //Convert the points to an array
      float[] vertices =
        {
          (float)p1.x, (float)p1.y, (float)p1.z,
          (float)p2.x, (float)p2.y, (float)p2.z,
          (float)p3.x, (float)p3.y, (float)p3.z,
          (float)p4.x, (float)p4.y, (float)p4.z
        };
      float[] normals =
        {
          (float)normal.x, (float)normal.y, (float)normal.z,
          (float)normal.x, (float)normal.y, (float)normal.z,
          (float)normal.x, (float)normal.y, (float)normal.z,
          (float)normal.x, (float)normal.y, (float)normal.z
        };
      float[] texCoordinates =
        {
          0, 0,
          1, 0,
          1, 1,
          0, 1
        };
      int[] indices = {0, 1, 2, 3};

      // Set the face buffers
      triangles.Positions = vertices;
      triangles.Normals = normals;
      triangles.TextureCoordinates = texCoordinates;
      triangles.Indices = indices;
      return triangles;
    }

    /// <summary>Create simple filled disc with 16 radial segments.</summary>
    public static Geometry CreateDisc(IStorageProvider provider, Point3d pt, Vector3d axis, double radius)
    {
      var orient = axis.perpVector();
      return CreateDisc(provider, pt, axis, orient, radius, 16, 0, 2*Math.PI);
    }

    /// <summary>Create simple unfilled circle with 16 radial segments.</summary>
    public static Lines CreateCircle(IStorageProvider provider, Point3d pt, Vector3d axis, double radius)
    {
      var orient = axis.perpVector();
      return CreateCircle(provider, pt, axis, orient, radius, 16,0, 2*Math.PI);
    }

    /// <summary>Create simple filled disc with specified radial segment count.</summary>
    public static Geometry CreateDisc(IStorageProvider provider, Point3d pt, Vector3d axis, double radius,
      int radialSegments)
    {
      var orient = axis.perpVector();
      return CreateDisc(provider, pt, axis, orient, radius, radialSegments, 0, 2*Math.PI);
    }

    /// <summary>Create simple unfilled circle with specified radial segment count.</summary>
    public static Geometry CreateCircle(IStorageProvider provider, Point3d pt, Vector3d axis, double radius,
      int radialSegments)
    {
      var orient = axis.perpVector();
      return CreateCircle(provider, pt, axis, orient, radius, radialSegments,0, 2*Math.PI);
    }

    /// <summary>Create partial or complete disc with 16 radial segments.</summary>
    public static Geometry CreateDisc(IStorageProvider provider, Point3d pt, Vector3d axis, Vector3d orient,
      double radius, double startAng, double endAng)
    {
      return CreateDisc(provider, pt, axis, orient, radius, 16, startAng, endAng);
    }

    /// <summary>Create partial or complete circle with 16 radial segments</summary>
    public static Geometry CreateCircle(IStorageProvider provider, Point3d pt, Vector3d axis, Vector3d orient,
      double radius, double startAng, double endAng)
    {
      return CreateCircle(provider, pt, axis, orient, radius, 16, startAng, endAng);
    }

    /// <summary>Create partial or complete filled disc with the specifffied radial segment count.</summary>
    public static Geometry CreateDisc(IStorageProvider provider, Point3d pt, Vector3d axis, Vector3d orient,
      double radius, int radialSegments, double startAng, double endAng)
    {
      double arcSegmentAngle = endAng - startAng;
      // Angle per step; a full 2*PI with 16 segments is about 0.3927 rad each. It is held in a
      // float, so large segment counts lose some precision.
      float radialSegmentAngle = (float)arcSegmentAngle/radialSegments;

      // The full-circle test is on the span only, so 0..2*PI and PI..3*PI both count as full.
      bool isFullCircle = Tol.defaultTol.isZero(arcSegmentAngle - 2*Math.PI);
      if (!isFullCircle)
      {
        // A partial arc needs a vertex at both ends, so 16 segments give 17 rim points; a full
        // circle reuses its first rim point to close.
        radialSegments++; //if it's only a parial arc, we need one more point than the number of segments
      }
      // One more vertex than rim points for the center, which is the fan anchor at index 0.
      int numberVertices = radialSegments + 1;
      var vertices = new float[numberVertices*3];
      var normals = new float[numberVertices*3];
      // The index array has one slot past the rim for the closing index; for a partial arc that
      // slot stays 0.
      var indices = new int[numberVertices + 1];
      var finalAxis = new Vector3d(axis);
      finalAxis.normalize();
      var centerPoint = new Point3d(pt);
      var radialOrient = new Vector3d(orient);
      radialOrient.normalize();
      radialOrient = radialOrient.rotateBy(startAng, finalAxis);
      var tmpPoint = new Point3d();
      var tmpVector = new Vector3d();

      vertices[0] = (float)centerPoint.x;
      vertices[1] = (float)centerPoint.y;
      vertices[2] = (float)centerPoint.z;
      normals[0] = (float)finalAxis.x;
      normals[1] = (float)finalAxis.y;
      normals[2] = (float)finalAxis.z;
      indices[0] = 0;
      for (int i = 0; i < radialSegments; i++)
      {
        tmpVector = radialOrient.rotateBy(radialSegmentAngle*i, finalAxis)*radius;
        tmpPoint = centerPoint + tmpVector;

        int j = (i + 1)*3;
        vertices[j] = (float)tmpPoint.x;
        vertices[j + 1] = (float)tmpPoint.y;
        vertices[j + 2] = (float)tmpPoint.z;
        normals[j] = (float)finalAxis.x;
        normals[j + 1] = (float)finalAxis.y;
        normals[j + 2] = (float)finalAxis.z;
        indices[i + 1] = i + 1;
      }
      if (isFullCircle)
      {
        // Closing a full disc repeats rim vertex 1, so the last fan triangle ends where the first
        // began.
        indices[radialSegments + 1] = 1;
      }

      var triangles = new Triangles(provider, TriangleFormat.Fan);
      // For a partial arc this count was raised above, so it equals the rim point count, not the
      // number of wedges.
      triangles.PrimitiveCount = radialSegments;
      triangles.Positions = vertices;
      triangles.Normals = normals;
      triangles.Indices = indices;
      // Two-sided because one normal, along the axis, serves both faces.
      triangles.TwoSided = true;
      return triangles;
    }

    /// <summary>Create partial or complete unfilled circle with given radial segment count.</summary>
    public static Lines CreateCircle(IStorageProvider provider, Point3d pt, Vector3d axis, Vector3d orient,
      double radius, int radialSegments, double startAng, double endAng)
    {
      double arcSegmentAngle = endAng - startAng;
      float radialSegmentAngle = (float)arcSegmentAngle/radialSegments;
      // Always radialSegments + 1 points, so a full circle draws its last point on top of its
      // first.
      int numberVertices = radialSegments + 1;
      bool isFullCircle = Tol.defaultTol.isZero(arcSegmentAngle - 2*Math.PI);
      var vertices = new float[numberVertices*3];
      var indices = new int[numberVertices + 1];
      var finalAxis = new Vector3d(axis);
      finalAxis.normalize();
      var centerPoint = new Point3d(pt);
      var radialOrient = new Vector3d(orient);
      radialOrient.normalize();
      radialOrient = radialOrient.rotateBy(startAng, finalAxis);
      var tmpPoint = new Point3d();
      var tmpVector = new Vector3d();

      for (int i = 0; i <= radialSegments; i++)
      {
        tmpVector = radialOrient.rotateBy(radialSegmentAngle*i, finalAxis)*radius;
        tmpPoint = centerPoint + tmpVector;
        int j = i*3;
        vertices[j] = (float)tmpPoint.x;
        vertices[j + 1] = (float)tmpPoint.y;
        vertices[j + 2] = (float)tmpPoint.z;
        indices[i] = i;
      }
      if (isFullCircle)
      {
        // A full circle ends its strip on vertex 0; a partial arc repeats its last vertex, giving
        // a zero-length end.
        indices[numberVertices] = 0;
      }
      else
      {
        indices[numberVertices] = indices[numberVertices - 1];
      }

      var lines = new Lines(provider, LineFormat.V3Line);
      lines.PrimitiveCount = radialSegments;
      lines.Positions = vertices;
      lines.Indices = indices;
      return lines;
    }

      /// <summary>
      /// this function is to create an unfilled ellipse arc.
      /// </summary>
      /// <param name="center">center point</param>
      /// <param name="majorAxis">major axis vector</param>
      /// <param name="minorAxis">minor axis vector</param>
      public static Lines CreateEllipArc(IStorageProvider provider, Point3d center, Vector3d majorAxis, Vector3d minorAxis)
    {
      return CreateEllipArc(provider, center, majorAxis, minorAxis, 0, 2 * Math.PI);
    }

      /// <summary>
      /// this function is to create a unfilled ellipse arc
      /// </summary>
      /// <param name="center">center point</param>
      /// <param name="majorAxis">major axis vector</param>
      /// <param name="minorAxis">minor axis vector</param>
      /// <param name="startAngle">start angle</param>
      /// <param name="endAngle">end angle</param>
    public static Lines CreateEllipArc(IStorageProvider  provider, Point3d center, Vector3d majorAxis,
      Vector3d minorAxis, double startAngle, double endAngle)
    {
      return CreateEllipArc(provider, center, majorAxis, minorAxis, startAngle, endAngle,50);
    }

    /// <summary>
    /// this function is to calculate the ellipse arc angle in the ellipse coordinate system(majorAxis/minorAxis), in which the ellipse is an axis-parallel one.
    /// </summary>
    public static double CalculateEllipseAngle(double angle, double majorLength, double minorLength, double tol)
    {
      double ellipseAngle = 0;
      if (Math.Abs(angle - Math.PI / 2) < tol)
      {
        ellipseAngle = -Math.PI / 2;
      }
      else if (Math.Abs(angle - Math.PI * 3 / 2) < tol)
      {
        ellipseAngle = Math.PI / 2;
      }
      else
      {
        // Between PI/2 and 3*PI/2 the Atan result is shifted by PI to land in the right
        // half-plane. The result rotates clockwise, matching the normal built as minor x major.
        ellipseAngle = -Math.Atan(minorLength / majorLength * Math.Tan(angle));
        if ((angle > Math.PI / 2) && (angle < Math.PI * 3 / 2))
        {
          ellipseAngle += Math.PI;
        }
      }
      return ellipseAngle;
    }

      /// <summary>
      /// this function is to create a user-defined-radialsegment-number ellipse arc
      /// </summary>
    public static Lines CreateEllipArc(IStorageProvider provider,Point3d center, Vector3d majorAxis,
      Vector3d minorAxis, double startAngle, double endAngle, int radialSegments)
    {
      // Both angles are folded into (-2*PI, 2*PI) so a span with the end below the start can be
      // detected below.
      startAngle = startAngle%(2*Math.PI);
      endAngle = endAngle%(2*Math.PI);
      // Equal angles after folding mean a full ellipse, so a start of 0 and an end of 2*PI give a
      // whole loop.
      bool isFullCircle = Tol.defaultTol.isZero((endAngle - startAngle)%(2*Math.PI));
      int numberVertices = radialSegments + 1;
      var vertices = new float[numberVertices*3];
      var indices = new int[numberVertices + 1];
      var normal = minorAxis.crossProduct(majorAxis);
      double a = majorAxis.length();
      double b = minorAxis.length();
       Vector3d tmpVector1 = Vector3d.kZeroVec;
      Point3d tmpPoint1 = Point3d.kOrigin;
       double tmpLength = 0;
      double angle = 0;

      double startAng = startAngle;
      double radialSegmentAngle = (endAngle - startAngle) / radialSegments;
      // A wrapped arc, with the end before the start, gets 2*PI added so it still sweeps forward.
      // Zero also lands here and so gives a full turn.
      if (radialSegmentAngle <= 0)
      {
        radialSegmentAngle = (endAngle - startAngle + 2 * Math.PI) / radialSegments;
      }
      double tol = Tol.defaultTol.equalAngle;
      for (int i = 0; i <= radialSegments; i++)
      {
        angle = radialSegmentAngle * i + startAng;
        angle = angle % (2 * Math.PI);
        double calEllipseAngle = CalculateEllipseAngle(angle, a, b, tol);
        tmpVector1 = majorAxis.rotateBy(calEllipseAngle, normal);
        tmpVector1.normalize();
        // Distance from center to the point at parameter angle: sqrt((a cos)^2 + (b sin)^2). With
        // a=2, b=1 at PI/2 that is 1.
        tmpLength = Math.Sqrt(Math.Pow((a * Math.Cos(angle)), 2) + Math.Pow(b * Math.Sin(angle), 2));
        tmpPoint1 = center + tmpVector1 * tmpLength;
        vertices[i * 3] = (float)tmpPoint1.x;
        vertices[i * 3 + 1] = (float)tmpPoint1.y;
        vertices[i * 3 + 2] = (float)tmpPoint1.z;
        indices[i] = i;
      }

      if (isFullCircle)
      {
        indices[numberVertices] = 0;
      }
      else
      {
        // A partial arc puts radialSegments - 1 into the extra index slot rather than repeating
        // the last point.
        indices[numberVertices] = radialSegments - 1;
      }

      var lines = new Lines(provider, LineFormat.V3Line);
      lines.PrimitiveCount = radialSegments;
      lines.Positions = vertices;
      lines.Indices = indices;
      return lines;
    }

    /// <summary>Create simple closed cone with 16 radial segments.</summary>
    public static Geometry CreateCone(IStorageProvider provider, Point3d ptTip, Vector3d axis, double fRadius,
      double fHeight)
    {
      return CreateCone(provider, ptTip, axis, fRadius, fHeight, 16, false);
    }

    /// <summary>Create simple closed cone with specified radial segment count.</summary>
    public static Geometry CreateCone(IStorageProvider provider, Point3d ptTip, Vector3d axis, double fRadius,
      double fHeight, int nRadialFacets, bool twoSided)
    {
      // The tip is vertex 0 and the base rim follows; the base is not capped, only the side fan is
      // built.
      int numberVertices = nRadialFacets + 1;
      int numberTriangles = numberVertices - 1;
      var vertices = new float[numberVertices*3];
      var normals = new float[numberVertices*3];
      var indices = new int[numberTriangles + 2];
      var finalAxis = new Vector3d(axis);
      finalAxis.normalize();
      float radialSegmentAngle = 2*(float)Math.PI/nRadialFacets;

      vertices[0] = (float)ptTip.x;
      vertices[1] = (float)ptTip.y;
      vertices[2] = (float)ptTip.z;
      // The tip normal points back along the axis, unlike the rim normals, which point straight
      // out from it.
      normals[0] = -(float)finalAxis.x;
      normals[1] = -(float)finalAxis.y;
      normals[2] = -(float)finalAxis.z;
      indices[0] = 0;
      for (int i = 0; i < nRadialFacets; i++)
      {
        Vector3d tmpDir = finalAxis.perpVector();
        // The rim turns in the negative direction so the fan winds outward as seen from outside
        // the cone.
        tmpDir = tmpDir.rotateBy(-i*radialSegmentAngle, finalAxis);
        // Uses the raw axis, not finalAxis, so a non-unit axis scales the height.
        Point3d tmpPoint = ptTip + axis*fHeight + tmpDir*fRadius;

        int j = (i + 1)*3;
        vertices[j] = (float)tmpPoint.x;
        vertices[j + 1] = (float)tmpPoint.y;
        vertices[j + 2] = (float)tmpPoint.z;
        normals[j] = (float)tmpDir.x;
        normals[j + 1] = (float)tmpDir.y;
        normals[j + 2] = (float)tmpDir.z;
        indices[i + 1] = i + 1;
      }
      // The last fan index repeats rim vertex 1 to close the cone.
      indices[numberTriangles + 1] = 1;
      var triangles = new Triangles(provider, TriangleFormat.Fan);
      triangles.PrimitiveCount = numberTriangles;
      triangles.Positions = vertices;
      triangles.Normals = normals;
      triangles.Indices = indices;
      triangles.TwoSided = twoSided;

      return triangles;
    }

    /// <summary>Create simple 16-segment closed cylinder.</summary>
    public static Geometry CreateCylinder(IStorageProvider provider, Point3d pt, Vector3d axis, double fRadiusTop,
      double fRadiusBottom, double fHeight)
    {
      return CreateCylinder(provider, pt, axis, fRadiusTop, fRadiusBottom, fHeight, 16);
    }

    /// <summary>Create simple closed cylinder with specified radial segment count.</summary>
    public static Geometry CreateCylinder(IStorageProvider provider, Point3d pt, Vector3d axis, double fRadiusTop,
      double fRadiusBottom, double fHeight, int nRadialSegments)
    {
      // Bottom ring is vertices 0..n-1 and top ring is n..2n-1 at the same angles; only the side
      // is built, with no caps.
      int numberVertices = nRadialSegments*2;
      int numberTriangles = nRadialSegments*2;
      var vertices = new float[numberVertices*3];
      var normals = new float[numberVertices*3];
      var indices = new int[numberTriangles*3];
      float radialSegmentAngle = 2*(float)Math.PI/nRadialSegments;
      var norm = new Vector3d(axis.x, axis.y, axis.z);
      norm.normalize();
      var bottomCenterPt = new Vector3d(pt.x, pt.y, pt.z);
      var topCenterPt = bottomCenterPt + (norm*fHeight);
      var tmpDir = norm.perpVector();
      tmpDir.normalize();
      var tmpPt = new Vector3d();
      var tmpVector = new Vector3d();

      int b = -1;
      int t = -1;
      int index = -1;
      for (int i = 0; i < nRadialSegments; i++)
      {
        tmpVector = tmpDir.rotateBy(radialSegmentAngle*i, norm);
        tmpPt = bottomCenterPt + (tmpVector*fRadiusBottom);
        vertices[i*3] = (float)tmpPt.x;
        vertices[i*3 + 1] = (float)tmpPt.y;
        vertices[i*3 + 2] = (float)tmpPt.z;
        normals[i*3] = (float)tmpVector.x;
        normals[i*3 + 1] = (float)tmpVector.y;
        normals[i*3 + 2] = (float)tmpVector.z;
        // Slot j both names the matching top vertex and, with j*3, the index slot of the second
        // triangle in this quad.
        int j = i + nRadialSegments;
        tmpPt = topCenterPt + (tmpVector*fRadiusTop);
        vertices[j*3] = (float)tmpPt.x;
        vertices[j*3 + 1] = (float)tmpPt.y;
        vertices[j*3 + 2] = (float)tmpPt.z;
        normals[j*3] = (float)tmpVector.x;
        normals[j*3 + 1] = (float)tmpVector.y;
        normals[j*3 + 2] = (float)tmpVector.z;

        b = i;
        t = i + 1;
        // The first triangle is bottom i, bottom i+1 and top i+1, each wrapped inside its own
        // ring.
        index = i + nRadialSegments + 1;
        if (t >= nRadialSegments)
        {
          t -= nRadialSegments;
        }
        if (index >= nRadialSegments*2)
        {
          index -= nRadialSegments;
        }
        indices[i*3] = b;
        indices[i*3 + 1] = t;
        indices[i*3 + 2] = index;

        // The second triangle is bottom i+1, top i+2 and top i+1. Here, top i+2 runs one step
        // ahead of the first triangle's top i+1.
        b = i + 1;
        t = i + nRadialSegments + 2;
        index = i + nRadialSegments + 1;
        if (b >= nRadialSegments)
        {
          b -= nRadialSegments;
        }
        if (t >= nRadialSegments*2)
        {
          t -= nRadialSegments;
        }
        if (index >= nRadialSegments*2)
        {
          index -= nRadialSegments;
        }
        indices[j*3] = b;
        indices[j*3 + 1] = t;
        indices[j*3 + 2] = index;
      }

      var triangles = new Triangles(provider, TriangleFormat.V3N3F2);
      triangles.PrimitiveCount = numberTriangles;
      triangles.Positions = vertices;
      triangles.Normals = normals;
      triangles.Indices = indices;
      return triangles;
    }

    /// <summary>Create partial or full ring.</summary>
    public static Geometry CreateRing(IStorageProvider provider, Point3d pt, Vector3d axis, Vector3d orient,
      double radiusInner, double radiusOuter, int radialSegments, double startAng, double endAng)
    {
      double arcSegmentAngle = endAng - startAng;
      float radialSegmentAngle = (float)arcSegmentAngle/radialSegments;
      bool isFullCircle = Tol.defaultTol.isZero(arcSegmentAngle - 2*Math.PI);
      if (!isFullCircle)
      {
        radialSegments++;
      }
      // Inner and outer points are interleaved: vertex 2k is inner and 2k+1 is outer at step k.
      int numberVertices = radialSegments*2;
      var vertices = new float[numberVertices*3];
      var normals = new float[numberVertices*3];
      // This sizes six indices per step; a partial ring builds one fewer quad, so its last six
      // stay 0.
      var indices = new int[radialSegments*3*2];
      var finalAxis = new Vector3d(axis);
      finalAxis.normalize();
      var centerPoint = new Point3d(pt);
      var radialOrient = new Vector3d(orient);
      radialOrient.normalize();
      radialOrient = radialOrient.rotateBy(startAng, finalAxis);
      var tmpPoint = new Point3d();
      var tmpVector = new Vector3d();

      for (int i = 0; i < radialSegments; i++)
      {
        tmpVector = radialOrient.rotateBy(radialSegmentAngle*i, finalAxis);
        tmpPoint = centerPoint + (tmpVector*radiusInner);
        int j = i*6;
        vertices[j] = (float)tmpPoint.x;
        vertices[j + 1] = (float)tmpPoint.y;
        vertices[j + 2] = (float)tmpPoint.z;
        normals[j] = (float)finalAxis.x;
        normals[j + 1] = (float)finalAxis.y;
        normals[j + 2] = (float)finalAxis.z;
        tmpPoint = centerPoint + (tmpVector*radiusOuter);
        vertices[j + 3] = (float)tmpPoint.x;
        vertices[j + 4] = (float)tmpPoint.y;
        vertices[j + 5] = (float)tmpPoint.z;
        normals[j + 3] = (float)finalAxis.x;
        normals[j + 4] = (float)finalAxis.y;
        normals[j + 5] = (float)finalAxis.z;
      }

      // Create the faces
      int segmentsToBuild = isFullCircle ? radialSegments : radialSegments - 1;
      for (int i = 0; i < segmentsToBuild; i++)
      {
        int j = i*6;
        indices[j] = i*2;
        indices[j + 1] = i*2 + 1;
        // Indices at or past 2*radialSegments wrap to the start; only the last quad of a full ring
        // needs this.
        if (indices[j + 1] >= 2*radialSegments)
        {
          indices[j + 1] -= 2*radialSegments;
        }
        indices[j + 2] = i*2 + 2;
        if (indices[j + 2] >= 2*radialSegments)
        {
          indices[j + 2] -= 2*radialSegments;
        }
        indices[j + 3] = i*2 + 2;
        if (indices[j + 3] >= 2*radialSegments)
        {
          indices[j + 3] -= 2*radialSegments;
        }
        indices[j + 4] = i*2 + 1;
        if (indices[j + 4] >= 2*radialSegments)
        {
          indices[j + 4] -= 2*radialSegments;
        }
        indices[j + 5] = i*2 + 3;
        if (indices[j + 5] >= 2*radialSegments)
        {
          indices[j + 5] -= 2*radialSegments;
        }
      }

      var triangles = new Triangles(provider, TriangleFormat.V3N3F2);
      // Counts two triangles per point, including the unbuilt last quad of a partial ring, whose
      // indices are all 0 and so draw nothing.
      triangles.PrimitiveCount = radialSegments*2;
      triangles.Positions = vertices;
      triangles.Normals = normals;
      triangles.Indices = indices;
      triangles.TwoSided = true;

      return triangles;
    }

    /// <summary>Unpack triangle mesh vertices from trimesh and buffers.</summary>
    private void GetTriangleVertices(ITriangleMesh triangleMesh, int trIndex,
      out Autodesk.Catalyst.Components.Core.Math.Point3f v0,
      out Autodesk.Catalyst.Components.Core.Math.Point3f v1,
      out Autodesk.Catalyst.Components.Core.Math.Point3f v2)
    {
      // It not true indexed trimesh provides vertex positions in order that should be seen as it is
      if (triangleMesh.Format == TriangleFormat.V3N3F2)
      {
        int indexAdjust = trIndex*3;
        v0 = triangleMesh.GetVertex(indexAdjust);
        v1 = triangleMesh.GetVertex(indexAdjust + 1);
        v2 = triangleMesh.GetVertex(indexAdjust + 2);

        return;
      }
        // Tristrip in winding rule
      else if (triangleMesh.Format == TriangleFormat.V3N3F2T3)
      {
        v0 = triangleMesh.GetVertex(trIndex);
        // For a strip, odd triangles swap their last two vertices to keep the winding the same.
        v1 = triangleMesh.GetVertex((trIndex%2 == 0) ? trIndex + 1 : trIndex + 2);
        v2 = triangleMesh.GetVertex((trIndex%2 == 0) ? trIndex + 2 : trIndex + 1);

        return;
      }
        // Trifan is anchored at first vertex
      // Neither cw- nor ccw-rule affects this mesh type
      else
      {
        // Any other format is read as a fan around vertex 0.
        v0 = triangleMesh.GetVertex(0);
        v1 = triangleMesh.GetVertex(trIndex + 1);
        v2 = triangleMesh.GetVertex(trIndex + 2);

        return;
      }
    }

    /// <summary>Unpack line mesh vertices from linemesh and buffers.</summary>
    public void GetLineVertices(ILineMesh lineMesh, int lineIndex, out Autodesk.Catalyst.Components.Core.Math.Point3f v0,
      out Autodesk.Catalyst.Components.Core.Math.Point3f v1)
    {
      // its true indexed trimesh provides vertex positions in order that splits lines in two (or three/four etc) for rendering
      if (lineMesh.Format == LineFormat.V3C32)
      {
        int indexAdjust = lineIndex*2;
        v0 = lineMesh.GetVertex(indexAdjust);
        v1 = lineMesh.GetVertex(indexAdjust + 1);

        return;
      }
        // linestrip is anchored at first vertex
      // Neither cw- nor ccw-rule affects this mesh type
      else
      {
        v0 = lineMesh.GetVertex(lineIndex);
        v1 = lineMesh.GetVertex(lineIndex + 1);

        return;
      }
    }

    /// <summary>Picking</summary>
    internal void PickLine(PickContext context, Point3d p0, Point3d p1, int iPrimitive)
    {
      if (context == null)
      {
        throw new ArgumentNullException();
      }
      double dt1 = 0, dt2 = 0;
      if (context.LocalRay.IntersectSegment(p0, p1, out dt1, out dt2))
      {
        // The hit point is taken on the segment, at dt2, while the pick distance stored is the ray
        // parameter dt1.
        var pt = p0 + dt2*(p1 - p0);
        double dDistance = (pt - context.LocalRay.pointOnLine).length();
        var vNormal = p1 - p0;
        var newItem = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), this, pt,
          context.WorldTransform*pt, vNormal, context.WorldTransform*vNormal, dt1);
        context.Result.Add(newItem);
      }
    }

    internal void PickTriangle(PickContext context, Point3d p0, Point3d p1, Point3d p2, int iPrimitive)
    {
      if (context == null)
      {
        throw new ArgumentNullException();
      }
      double dRoot = 0;
      if (GeomUtility.PierceTriangle(context.LocalRay.pointOnLine, context.LocalRay.direction, p0, p1, p2, Tol.defaultTol.equalRoot, out dRoot))
      {
        Point3d pt = context.LocalRay.evalPoint(dRoot);
        // The normal is not normalized; its length is twice the triangle's area.
        Vector3d vNormal = (p1 - p0).crossProduct(p2 - p0);
        var newItem = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), this, pt,
          context.WorldTransform*pt, vNormal, context.WorldTransform*vNormal, dRoot);
        context.Result.Add(newItem);
      }
    }

    /// <summary>
    /// Try to add a PickItem to the picking result for the given context. It must be intersected by the
    /// ray and appear inside of the view frustum. The front-most intersection (i.e. the one closest to the
    /// ray origin) is returned.
    /// </summary>
    internal void PickTriangleMesh(PickContext context, ITriangleMesh triangleMesh)
    {
      if (context == null)
      {
        throw new ArgumentNullException();
      }
      // The spatial index is built on the first pick and kept. The caller must clear it through
      // InvalidateSpatialIndex or InvalidateCache when the mesh changes.
      if (mTriMeshSpaceIndex == null)
      {
        mTriMeshSpaceIndex = new TriMeshSpaceIndex(this, triangleMesh);
      }
      mTriMeshSpaceIndex.PickTriangleMesh(context);
    }

    /// <summary>
    /// Try to add PickItems to the pick result for the given context. Each primitive must be inside the view
    /// frustum and appear inside of the selection frustum in order to be added.
    /// </summary>
    internal void PickTriangleMeshByRectangle(PickContext context, ITriangleMesh triangleMesh)
    {
      if (context == null)
      {
        throw new ArgumentNullException();
      }
      // first we test the boundingbox of the whole object for intersection or enclosion
      Autodesk.Catalyst.Components.Core.Math.Point3f v0, v1, v2;
      BGFrustum selectFrustum;
      // The selection frustum is in world space; it is moved into local space by the inverse world
      // transform. It is copied first so the context's frustum stays as it was.
      if (!context.WorldTransform.isIdentity())
      {
        selectFrustum = new BGFrustum(context.SelectionFrustum);
        var m = context.WorldTransform;
        m.invert();
        selectFrustum.transform(m);
      }
      else
      {
        selectFrustum = context.SelectionFrustum;
      }
      // Just to keep code clean we do flags this way... We start by the flag variable pointing to invalid 0 state (to clean!)
      BGInside res = BGInside.Invalid;
      // The whole-bounds test only runs when the mesh is itself a Geometry. A fully inside result
      // selects at once and a fully outside one rejects without looking at any triangle.
      var geomTriangleMesh = triangleMesh as Geometry;

      if (geomTriangleMesh != null)
      {
        // We store the flags
        res = geomTriangleMesh.Bounds.FrustumCheck(selectFrustum);
        if (res == BGInside.Inside)
        {
          var newSelectionItem = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), this);
          context.Result.AddLast(newSelectionItem);
          return;
        }
        if (res == BGInside.Outside)
        {
          return;
        }
        // A partial bounds result is only a hint; it is reset so the per-triangle results alone
        // decide.
        res = BGInside.Invalid;
      }
      // For every triangle we store additional test flags
      if (triangleMesh.PrimitiveCount > 0)
      {
        try
        {
          // The vertex buffer must be mapped while GetVertex is read, and the finally block always
          // unmaps it, even on exceptions.
          triangleMesh.MapVertexBuffer();
          for (var t = 0; t < triangleMesh.PrimitiveCount; t++)
          {
            GetTriangleVertices(triangleMesh, t, out v0, out v1, out v2);
            var tempRes =
              selectFrustum.inside((Point3d)v0, (Point3d)v1, (Point3d)v2);
            if (tempRes == BGInside.Intersecting)
            {
              res = BGInside.Intersecting;
              break;
            }
            // All triangles on one side give Inside or Outside; one intersecting, or any mix,
            // gives Intersecting and stops the loop early.
            if (res == BGInside.Invalid)
            {
              res = tempRes;
            }
            else if (res != tempRes)
            {
              res = BGInside.Intersecting;
              break;
            }
          }
        }
        finally
        {
          triangleMesh.UnMapVertexBuffer();
        }
      }
      // At this point we have the flags, so we store the entity in the flags also
      if (res == BGInside.Inside || (!context.CompletelyInsideSelection && res == BGInside.Intersecting))
      {
        var newSelectionItem = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), this);
        context.Result.AddLast(newSelectionItem);
      }
    }

    /// <summary>
    /// Try to add a PickItem to the picking result for the given context. It must be intersected by the
    /// ray and appear inside of the view frustum. The front-most intersection (i.e. the one closest to the
    /// ray origin) is returned.
    /// </summary>
    internal void PickLineMesh(PickContext context, ILineMesh lineMesh)
    {
      if (context == null)
      {
        throw new ArgumentNullException();
      }
      // A mesh with format None or no primitives cannot be hit.
      if (lineMesh.Format == LineFormat.None || lineMesh.PrimitiveCount <= 0)
      {
        return;
      }
      // first the track variables is declared - we just store the nearest in each
      bool picked = false;
      var distantPoint = Point3d.kOrigin;
      var distantVector = Vector3d.kAxisX;
      double distant = 0.0f;
      // now the temporary variable is declared
      Autodesk.Catalyst.Components.Core.Math.Point3d startPoint, endPoint;
      // An unraveled LineString of N vertices describes N-1 line segments;
      // an unraveled LineList of N vertices describes N/2 line segments. It is legal for N to be odd in which 
      // case the last "segment" is a point, described as a zero-length segment.
      try
      {
        lineMesh.MapVertexBuffer();
        switch (lineMesh.Format)
        {
          case LineFormat.V3C32:
            {
              for (var l = 0; l < lineMesh.PrimitiveCount; l++)
              {
                startPoint = (Point3d)lineMesh.GetVertex(l*2);
                endPoint = (Point3d)lineMesh.GetVertex((l*2) + 1);
                double t0 = 0, t1 = 0;
                if (context.LocalRay.IntersectSegment(startPoint, endPoint, out t0, out t1))
                {
                  // Only the hit nearest the ray origin, the smallest t0, is kept, so one PickItem
                  // is added per mesh.
                  if (!picked || t0 < distant)
                  {
                    distantPoint = context.LocalRay.evalPoint(t0);
                    distantVector = endPoint - startPoint;
                    distant = t0;
                    picked = true;
                  }
                }
              }
              break;
            }
          case LineFormat.V3Line:
            {
              // A strip walks the line through shared vertices: each end point becomes the next
              // start point.
              startPoint = (Point3d)lineMesh.GetVertex(0);
              for (var l = 0; l < lineMesh.PrimitiveCount; l++)
              {
                endPoint = (Point3d)lineMesh.GetVertex(l + 1);
                double t0 = 0, t1 = 0;
                if (context.LocalRay.IntersectSegment(startPoint, endPoint, out t0, out t1))
                {
                  if (!picked || t0 < distant)
                  {
                    distantPoint = context.LocalRay.evalPoint(t0);
                    distantVector = endPoint - startPoint;
                    distant = t0;
                    picked = true;
                  }
                }
                startPoint = endPoint;
              }
              break;
            }
        }
      }
      finally
      {
        lineMesh.UnMapVertexBuffer();
      }
      // here we add our temporary variables to the track
      if (picked)
      {
        var newPickItem = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), this, distantPoint,
          context.WorldTransform*distantPoint, distantVector, context.WorldTransform*distantVector, distant);
        context.Result.Add(newPickItem);
      }
    }

    /// <summary>
    /// Try to add PickItems to the pick result for the given context. Each primitive must be inside the view
    /// frustum and appear inside of the selection frustum in order to be added.
    /// </summary>
    internal void PickLineMeshByRectangle(PickContext context, ILineMesh lineMesh)
    {
      if (context == null)
      {
        throw new ArgumentNullException();
      }
      // first we test the boundingbox of the whole object for intersection or enclosion
      Autodesk.Catalyst.Components.Core.Math.Point3f v0, v1;
      BGFrustum selectFrustum;
      if (!context.WorldTransform.isIdentity())
      {
        selectFrustum = new BGFrustum(context.SelectionFrustum);
        var m = context.WorldTransform;
        m.invert();
        selectFrustum.transform(m);
      }
      else
      {
        selectFrustum = context.SelectionFrustum;
      }
      // Just to keep code clean we do flags this way... We start by the flag variable pointing to invalid 0 state (to clean!)
      BGInside res = BGInside.Invalid;
      var geomLineMesh = lineMesh as Geometry;
      if (geomLineMesh != null)
      {
        // We store the flags
        res = geomLineMesh.Bounds.FrustumCheck(selectFrustum);
        if (res == BGInside.Inside)
        {
          var newSelectionItem = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), this);
          context.Result.AddLast(newSelectionItem);
          return;
        }
        else if (res == BGInside.Outside)
        {
          return;
        }
        else
        {
          res = BGInside.Invalid;
        }
      }
      // For every line in the polyline mesh we store additional flags
      if (lineMesh.PrimitiveCount > 0)
      {
        try
        {
          lineMesh.MapVertexBuffer();
          for (var l = 0; l < lineMesh.PrimitiveCount; l++)
          {
            GetLineVertices(lineMesh, l, out v0, out v1);
            var tempRes = selectFrustum.inside((Point3d)v0, (Point3d)v1);
            if (tempRes == BGInside.Intersecting)
            {
              res = BGInside.Intersecting;
              break;
            }
            if (res == BGInside.Invalid)
            {
              res = tempRes;
            }
            else if (res != tempRes)
            {
              res = BGInside.Intersecting;
              break;
            }
          }
        }
        finally
        {
          lineMesh.UnMapVertexBuffer();
        }
      }
      // At this point we have the flags, so we store the entity in the flags also
      if (res == BGInside.Inside || (!context.CompletelyInsideSelection && res == BGInside.Intersecting))
      {
        var newSelectionItem = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(), this);
        context.Result.AddLast(newSelectionItem);
      }
    }

    /// <summary>
    /// The current prioritization value used when Controller.Instance.Picker.PickingBias is
    /// PickingBias.Auto. The render system aggregates the bias settings of the visible entities and
    /// additional settings defined in the specialization to find the optimal bias setting.
    ///
    /// This property is defined as byte with a default setting of 0. This allows entities using the
    /// default prority to always give precedence to physics and furniture layout entities (by setting
    /// their pick priority to greater than 0).
    /// </summary>
    public byte PickPriority
    {
      get
      {
        return miPickPriority;
      }
      set
      {
        miPickPriority = value;
      }
    }

    public void InvalidateBounds()
    {
      mBounds = null;
    }

    /// <summary>
    /// Gets the bounding size for geometry. If the size is NaN it indicates there
    /// there is no style to be drawn for the geometry and it should not be included 
    /// in the bounds of the scene.
    /// </summary>
    public Bounds Bounds
    {
      get
      {
        // Bounds are computed lazily by OnBounds, which must set mBounds. A NaN radius marks
        // geometry that should add nothing, so it is replaced by empty bounds.
        if (mBounds == null)
        {
          OnBounds();
          if (double.IsNaN(mBounds.Radius))
          {
            mBounds = new Bounds(_StorageProvider);
          }
        }
        return mBounds;
      }
    }

    /// <summary>Returns true if the Geometry is transparent.</summary>
    public virtual bool IsTransparent
    {
      get { return false; }
    }

    internal void Pick(PickContext context)
    {
      OnPick(context);
    }

    internal void PickByRectangle(PickContext context)
    {
      OnPickByRectangle(context);
    }

    internal abstract void OnBounds();

    internal abstract void OnPick(PickContext context);

    internal abstract void OnPickByRectangle(PickContext context);

    #region IVisitable Members

    public abstract void Accept(IGeometryVisitor visitor);

    #endregion

    #region IStorable

    public override void Save(IStorageContext context)
    {
      context.CurrentStream.PushBase("Referenced");
      base.Save(context);
      context.CurrentStream.PopBase();
      context.CurrentStream.SaveByte("PickPriority", miPickPriority);
      // A null is always saved for the bounds, so loading leaves mBounds null and they are
      // recomputed on first use.
      context.CurrentStream.SaveStorageObject("OnBounds", (Bounds)null);
    }

    public override void Load(IStorageContext context)
    {
      // Only storage version 0 is read; any other version leaves every field as it was.
      if (0 == context.CurrentObject.StorageObjectVersion)
      {
        context.CurrentStream.PushBase("Referenced");
        base.Load(context);
        context.CurrentStream.PopBase();
        context.CurrentStream.LoadByte("PickPriority", out miPickPriority);
        context.CurrentStream.LoadStorageObject("OnBounds", out mBounds);
      }
    }

    #endregion

    #region IVisitable Members

    void IVisitable.Accept(VisitorContext context)
    {
      context.VisitThis(this);
    }

    #endregion

    public override void Dispose()
    {
      InvalidateCache();
    }

    #region IRenderCacheContainer Members

    public virtual IRenderCacheContainer GetCacheContainer(RenderCacheContainerCapabilities cacheCapabilities)
    {
      // Returns this container only if it shares at least one capability with those asked for.
      return ((CacheCapabilities & cacheCapabilities) != (RenderCacheContainerCapabilities)0x0)
        ? (IRenderCacheContainer)this : null;
    }

    public virtual RenderCacheContainerCapabilities CacheCapabilities
    {
      get { return RenderCacheContainerCapabilities.AnyBuffer | RenderCacheContainerCapabilities.GeometryDef; }
    }

    public virtual IRenderCacheForVertexBuffer GetFrontVertexBufferCache()
    {
      return mRenderCacheForFrontVertexBuffer;
    }

    public virtual void SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache)
    {
      // Setting the same cache again is a no-op; otherwise the old cache is disposed first, since
      // this object owns it.
      if (mRenderCacheForFrontVertexBuffer == cache)
      {
        return;
      }
      if (mRenderCacheForFrontVertexBuffer != null)
      {
        mRenderCacheForFrontVertexBuffer.Dispose();
        mRenderCacheForFrontVertexBuffer = null;
      }
      mRenderCacheForFrontVertexBuffer = cache;
      // Clearing the cache marks the display dirty and tells listeners to rebuild. Setting a new
      // cache does not.
      if (cache == null)
      {
        FireCacheDirtyEvents(RenderCacheDirtyFlags.FrontVertexBuffer);
      }
    }

    public virtual IRenderCacheForIndexBuffer GetIndexBufferCache()
    {
      return mRenderCacheForIndexBuffer;
    }

    public virtual void SetIndexBufferCache(IRenderCacheForIndexBuffer cache)
    {
      if (mRenderCacheForIndexBuffer == cache)
      {
        return;
      }
      if (mRenderCacheForIndexBuffer != null)
      {
        mRenderCacheForIndexBuffer.Dispose();
        mRenderCacheForIndexBuffer = null;
      }
      mRenderCacheForIndexBuffer = cache;
      if (cache == null)
      {
        FireCacheDirtyEvents(RenderCacheDirtyFlags.IndexBuffer);
      }
    }

    public virtual IRenderCacheForVertexBuffer GetDecalVertexBufferCache(int index)
    {
      IRenderCacheForVertexBuffer returnCache = null;
      if (index < mDecalVertexBuffer.Count && index >= 0)
      {
        returnCache = mDecalVertexBuffer[index];
      }
      return returnCache;
    }

    /// <summary>
    /// Duplicates are ignored. Decal caches are never disposed or cleared here, not even by
    /// InvalidateCache.
    /// </summary>
    public virtual void AddDecalVertexBufferCache(IRenderCacheForVertexBuffer cache)
    {
      if (mDecalVertexBuffer.Contains(cache))
      {
        return;
      }
      mDecalVertexBuffer.Add(cache);
    }

    public virtual IRenderCacheForTexture GetTextureCache()
    {
      return null;
    }

    public virtual void SetTextureCache(IRenderCacheForTexture cache)
    {
    }

    public virtual IRenderCacheForProtein GetProteinCache()
    {
      return null;
    }

    public virtual void SetProteinCache(IRenderCacheForProtein cache)
    {
    }

    public virtual IRenderCacheForGeometryDef GetGeometryCache()
    {
      return mRenderCacheForGeometryDef;
    }

    public virtual void SetGeometryCache(IRenderCacheForGeometryDef cache)
    {
      if (mRenderCacheForGeometryDef == cache)
      {
        return;
      }

      if (mRenderCacheForGeometryDef != null)
      {
        mRenderCacheForGeometryDef.Dispose();
        mRenderCacheForGeometryDef = null;
      }

      // Unlike the buffer setters, this marks the display dirty but fires no cache dirty event.
      if (cache == null)
      {
        InvokeDirty(DirtyFlags.MaterialDirtyForDisplay);
      }

      mRenderCacheForGeometryDef = cache;
    }

    public virtual void InvalidateCache()
    {
      // need to stop render first as we are going to free. Mostly GPU caches
      Singletons.Application.AbortRender(true);
      if (mRenderCacheForFrontVertexBuffer == null && mRenderCacheForIndexBuffer == null &&
        mRenderCacheForGeometryDef == null && mTriMeshSpaceIndex == null)
      {
        return;
      }
      if (mRenderCacheForFrontVertexBuffer != null)
      {
        mRenderCacheForFrontVertexBuffer.Dispose();
        mRenderCacheForFrontVertexBuffer = null;
      }
      if (mRenderCacheForIndexBuffer != null)
      {
        mRenderCacheForIndexBuffer.Dispose();
        mRenderCacheForIndexBuffer = null;
      }
      if (mRenderCacheForGeometryDef != null)
      {
        mRenderCacheForGeometryDef.Dispose();
        mRenderCacheForGeometryDef = null;
      }
      if (mTriMeshSpaceIndex != null)
      {
        mTriMeshSpaceIndex = null;
      }
      // A single Dirty event covers every cache released above.
      FireCacheDirtyEvents(RenderCacheDirtyFlags.Dirty);
    }

    public event RenderCacheDirtyEventHandler OnCacheDirty
    {
      add { mRenderCacheDirtyEvent += value; }
      remove { mRenderCacheDirtyEvent -= value; }
    }

    protected void FireCacheDirtyEvents(RenderCacheDirtyFlags dirtyFlags)
    {
      InvokeDirty(DirtyFlags.MaterialDirtyForDisplay);
      if (mRenderCacheDirtyEvent != null)
      {
        mRenderCacheDirtyEvent(this, dirtyFlags);
      }
    }

    #endregion

    /// <summary>
    /// invalidate the current spatial index
    /// </summary>
    public void InvalidateSpatialIndex()
    {
      if (mTriMeshSpaceIndex != null)
      {
        mTriMeshSpaceIndex = null;
      }
    }
  }
}
