/*
 * Defines a line mesh whose vertices are read either as separate segments of two vertices each or
 * as a strip in which neighbouring segments share an endpoint. It also adds two static helpers
 * that turn any line mesh into new geometry for drawing. ExtendLines copies the vertices into an
 * independent-segment mesh and moves each segment's ends outward or inward by an amount measured
 * in pixels of the given view. WeightLines tessellates the lines into a single-coloured triangle
 * list whose width comes from the line appearance. Save and Load write and read the base mesh data
 * followed by the format, and the two must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.Utility;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    /// <summary>
    /// Apart from the base mesh data, the only state added here is the format, which is fixed by a
    /// constructor or set by Load.
    /// </summary>
    public class Lines : BaseMesh, ILineMesh
    {
        /// <summary>
        /// Used for activation from storage: the format keeps its default until Load reads it, and
        /// PickPriority is not set here, unlike in the other constructors.
        /// </summary>
        public Lines(IRegisteredTypeActivationContext context) : base(context) { }

        public Lines(IStorageProvider provider, LineFormat eFormat)
            : base(provider)
        {
            meFormat = eFormat;
            PickPriority = 40;
        }
// ctor
        public Lines(IStorageProvider provider, LineFormat eFormat, int nPrimitives, float[] fPositions, int[] nIndices)
            : base(provider)
        {
            // Positions and Indices are stored as given, so PrimitiveCount must agree with the
            // format: 3 separate segments need 6 vertices, while a 3-segment strip needs 4.
            meFormat = eFormat;
            PickPriority = 40;
            PrimitiveCount = nPrimitives;
            Positions = fPositions;
            Indices = nIndices;
        }

        public LineFormat Format
        {
            get { return meFormat; }
        }

        internal override void OnPick(PickContext context)
        {
            PickLineMesh(context, this);
        }

        internal override void OnPickByRectangle(PickContext context)
        {
            PickLineMeshByRectangle(context, this);
        }

        public override void Save(IStorageContext context)
        {
            // The base data is written inside a "BaseMesh" scope and the format after it, as a
            // UInt32 under "LineFormat". Load reads the same sequence, so changing the order or
            // the keys here breaks reading of stored objects.
            context.CurrentStream.PushBase("BaseMesh");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveUInt32("LineFormat", (uint)meFormat);
        }

        public override void Load(IStorageContext context)
        {
            // Only storage-object version 0 is read; any other version leaves the whole object,
            // format included, as it was constructed.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("BaseMesh");
                base.Load(context);
                context.CurrentStream.PopBase();

                uint version = 0;
                context.CurrentStream.LoadUInt32("LineFormat", out version);
                meFormat = (LineFormat)version;
            }
        }
        void IVisitable.Accept(VisitorContext context)
        {
            // Lets the visitor context dispatch on the concrete type; IGeometryVisitor visitors go
            // through the public Accept below instead.
            context.VisitThis(this);
        }

        public override void Accept(IGeometryVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Builds a new mesh with PrimitiveCount segments, so every output array holds two vertices
        /// per segment. Normals, texture coordinates and colours get arrays only when the source
        /// has them; otherwise they stay null in the result.
        /// </summary>
        public static ILineMesh ExtendLines(ILineMesh lineMesh, Common.View view, LineAppearance lineAppearance)
        {
            float[] Positions = new float[lineMesh.PrimitiveCount * 2 * 3];
            float[] Normals = lineMesh.Normals == null ? null : new float[lineMesh.PrimitiveCount * 2 * 3];
            float[] TextureCoordinates = lineMesh.TextureCoordinates == null ? null : new float[lineMesh.PrimitiveCount * 2 * 2];
            System.Drawing.Color[] Colors = lineMesh.Colors == null ? null : new System.Drawing.Color[lineMesh.PrimitiveCount * 2];
            switch (lineMesh.Format)
            {
                case LineFormat.t_Lines:
                    //Each Line has 2 points
                    for (int ndx = 0; ndx < lineMesh.PrimitiveCount * 2; ndx++)
                    {
                        // For separate segments, source vertex n maps straight to output slot n.
                        lineMesh.GetVertex(
                            ndx, ndx,
                            Positions, Colors, Normals, TextureCoordinates);
                    }
                    break;
                case LineFormat.t_LineStrip:
                    // A strip of PrimitiveCount segments has PrimitiveCount + 1 vertices. Segment
                    // i copies vertices i and i + 1 into slots 2i and 2i + 1, so each shared
                    // vertex is duplicated; for example, a 3-segment strip's 4 vertices become 6.
                    for (int ndx = 0; ndx < lineMesh.PrimitiveCount; ndx++)
                    {
                        lineMesh.GetVertex(ndx,
                            ndx * 2,     //Get the first of each consecutive line position/colors/normals etc.
                            Positions, Colors, Normals, TextureCoordinates);

                        lineMesh.GetVertex(ndx + 1,
                            ndx * 2 + 1,   //Get the second position of each consecutive line position/colors/normals etc.
                            Positions, Colors, Normals, TextureCoordinates);
                    }
                    break;
            }
            //Extend or shorten lines based on view.
            int numberOfVertices = Positions.Length / 6;
            // Each pass handles one segment of six floats; despite its name, numberOfVertices
            // counts segments.
            for (int ndx = 0; ndx < numberOfVertices; ++ndx)
            {
                Point3d start = new Point3d(Positions[ndx * 6 + 0], Positions[ndx * 6 + 1], Positions[ndx * 6 + 2]);
                Point3d end = new Point3d(Positions[ndx * 6 + 3], Positions[ndx * 6 + 4], Positions[ndx * 6 + 5]);

                // direction points from end to start. After normalizing, adding it to start moves
                // start away from end, and subtracting it from end moves end away from start.
                // Positive extensions therefore lengthen a segment and negative ones shorten it.
                // Example: from (0,0,0) to (10,0,0) with pixel size 0.5 and both extensions 2,
                // direction is (-1,0,0), start becomes (-1,0,0) and end becomes (11,0,0).
                Vector3d direction = start - end;
                // A segment whose length is within the default tolerance keeps its copied
                // positions, because it has no direction to normalize.
                if (Tol.defaultTol.isZero(direction.length()))
                {
                    continue; //Don't try to extend a zerolength line.
                }
                direction.normalize();
                // The pixel size is taken separately at each endpoint, so the two ends can move
                // different world distances when the pixel size varies with position.
                start = start + (direction * view.GetPixelSize(start)) * lineAppearance.ExtensionStart;
                end = end - (direction * view.GetPixelSize(end)) * lineAppearance.ExtensionEnd;

                Positions[ndx * 6 + 0] = (float)start.x;
                Positions[ndx * 6 + 1] = (float)start.y;
                Positions[ndx * 6 + 2] = (float)start.z;
                Positions[ndx * 6 + 3] = (float)end.x;
                Positions[ndx * 6 + 4] = (float)end.y;
                Positions[ndx * 6 + 5] = (float)end.z;
            }
            // The result always uses the global storage provider and the t_Lines format, whatever
            // the source's format was.
            return new Lines(GlobalStorageProvider.Instance, LineFormat.t_Lines)
            {
                Positions = Positions,
                Normals = Normals,
                TextureCoordinates = TextureCoordinates,
                Colors = Colors,
                PrimitiveCount = lineMesh.PrimitiveCount
            };
        }

        /// <summary>
        /// Turns lines into a triangle list as wide as the appearance weight, or returns null when
        /// tessellation yields no points. Only positions and an optional single colour are carried
        /// over; normals and texture coordinates are not.
        /// </summary>
        public static ITriangleMesh WeightLines(ILineMesh lineMesh, Common.View view, Matrix3d worldToLocal, LineAppearance lineAppearance)
        {
            List<Autodesk.Catalyst.Components.Core.Math.Point3f> tesselation = null;
            // ViewToWorld followed by worldToLocal carries the view's Z axis into the mesh's local
            // space, so the tessellator gets it in the same space as the vertices.
            Vector3f dir = (Vector3f)(worldToLocal * view.ViewToWorld * (Vector3d)Vector3f.kAxisZ);
            dir.normalize();
            float weight = lineAppearance.Weight;

            // In view space the weight is given in pixels. It is turned into world units with the
            // pixel size at the view target, then scaled by the length of worldToLocal applied to
            // the Z axis. Example: weight 3 with pixel size 0.01 gives 0.03, and a transform that
            // doubles Z gives 0.06.
            if (lineAppearance.Space == LineAppearance.WeightSpace.ViewSpace)
            {
                weight = (float)(view.GetPixelSize(view.Target) * weight);
                Vector3d scale = worldToLocal * Vector3d.kAxisZ;
                //Bring the weight from world to model space, keeping into account
                //any non-uniform scaling.
                float n = (float)scale.length();
                weight *= n;
            }
            LineTesselator lineTessellator = new LineTesselator(weight, dir, (LineTesselator.JoinStyle)lineAppearance.JoinStyle,
                (LineTesselator.CapStyle)lineAppearance.CapStyle, 2);
            switch (lineMesh.Format)
            {
                case LineFormat.t_Lines:
                    tesselation = new System.Collections.Generic.List<Point3f>();
                    // Each segment is tessellated on its own and the results are appended, so no
                    // joins form between separate segments.
                    for (int n = 0; n < lineMesh.PrimitiveCount; ++n)
                    {
                        int ndx = n * 2;  //Index of start of each line in the vertex list.
                        //Each line segments, it's own tesselation.
                        List<Point3f> vertices = new List<Point3f>();
                        vertices.Add(lineMesh.GetVertex(ndx));
                        vertices.Add(lineMesh.GetVertex(ndx + 1));

                        List<Point3f> tesselated = lineTessellator.Tesselate(vertices);
                        tesselation.AddRange(tesselated);
                    }
                    break;
                case LineFormat.t_LineStrip:
                    // All PrimitiveCount + 1 strip vertices go to the tessellator in one call, so
                    // the join style applies where segments meet.
                    List<Point3f> polylineVertices = new List<Point3f>(lineMesh.PrimitiveCount + 1);
                    for (int ndx = 0; ndx < lineMesh.PrimitiveCount + 1; ++ndx)
                    {
                        Point3f vertex = lineMesh.GetVertex(ndx);
                        polylineVertices.Add(vertex);
                    }
                    tesselation = lineTessellator.Tesselate(polylineVertices);
                    break;
            }
            // No points, or a format other than the two handled, gives null rather than an empty
            // mesh, and callers must check for it.
            if (tesselation == null || tesselation.Count == 0)
            {
                return null;
            }

            float[] positions = new float[tesselation.Count * 3];
            for (int n = 0; n < tesselation.Count; ++n)
            {
                Point3f vertex = tesselation[n];
                positions[n * 3] = vertex.x;
                positions[n * 3 + 1] = vertex.y;
                positions[n * 3 + 2] = vertex.z;
            }
            // PrimitiveCount is the point count divided by three, so the tessellator's output is
            // read as independent triangles of three points each.
            Triangles triangles = new Triangles(GlobalStorageProvider.Instance, TriangleFormat.t_Triangles)
            {
                Positions = positions,
                PrimitiveCount = tesselation.Count / 3
            };

            // Only the first source colour is used, repeated for every output vertex; any colour
            // variation along the lines is not kept.
            if (lineMesh.HasColors)
            {
                if (positions.Length > 0)
                {
                    //Create new colors from the first line vertex.
                    System.Drawing.Color[] colors = new System.Drawing.Color[positions.Length / 3];
                    System.Drawing.Color color = lineMesh.Colors[0];
                    for (int n = 0; n < colors.Length; n++)
                    {
                        colors[n] = color;
                    }
                    triangles.Colors = colors;
                }
            }
            return triangles;
        }

        // The line format
        
        private LineFormat meFormat;

    } // Line

} // namespace Autodesk.Catalyst.Components.Display.Geometry
