/*
 * Turns flat double arrays of mesh data into float points and vectors, passes them through a
 * matrix, and attaches them to a Freeway mesh body as a payload plus a mesh built from triangle
 * indices. AddBodySceneNode creates a new body on the component and gives its mesh a material
 * whose color comes either from the component's default material or from an explicit RGB value
 * with alpha. AddToBodySceneNode appends one more payload and mesh to a body that already exists.
 * Vertex and normal arrays are read as consecutive x, y, z triples, so their lengths are expected
 * to be multiples of three.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Materials.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    static class MeshBodyUtility
    {
        public static void AddBodySceneNode(FreewayComponent component, double[] vectMeshVertex, int[] vectMeshTriangle, double[] vectMeshNormal, double[] vectMeshUV, Matrix3d transform, int[] Color, double dAlpha,bool isTransparent)
        {
            List<Point3f> vectVerts = new List<Point3f>(vectMeshVertex.Length);
            List<Vector3f> vectNormals = new List<Vector3f>(vectMeshNormal.Length);
            List<Vector2f> vectUVs = new List<Vector2f>(vectMeshUV.Length);
            List<Int32> vectTri = new List<int>(vectMeshTriangle.Length);

            int i;
            // Each x, y, z triple is narrowed from double to float and then multiplied by
            // transform; a 9-element array, for example, yields three points in the same order.
            for (i = 0; i < vectMeshVertex.Length; i += 3)
            {
                Point3f pt = new Point3f((float)vectMeshVertex[i], (float)vectMeshVertex[i + 1], (float)vectMeshVertex[i + 2]);
                pt = (Point3f)(transform * pt);
                vectVerts.Add(pt);
            }
            int colA = 255;
            int colR = 0, colG = 0, colB = 0;
            // Fallback color: the diffuse color of the material definition named by the
            // component's default material.
            System.Drawing.Color col = MaterialLibrary.Instance.MaterialDefinitions.Find(component.PhysicalProperty.DefaultMaterialInternalName).DiffuseColor;

            // A non-null Color whose first entry is not negative replaces the fallback with RGB
            // from its first three entries and alpha from dAlpha; dAlpha 0.5, for example, gives
            // (int)127.5 = 127.
            if (Color != null && Color[0] >= 0)
            {
                colA = (int)(dAlpha*255);
                colR = (int)Color[0];
                colG = (int)Color[1];
                colB = (int)Color[2];
                col = System.Drawing.Color.FromArgb(colA, colR, colG, colB);
            }
            // Normals go through the same transform as the vertices, so they stay in the same
            // space as the transformed points.
            for (i = 0; i < vectMeshNormal.Length; i += 3)
            {
                Vector3f pt = new Vector3f((float)vectMeshNormal[i], (float)vectMeshNormal[i + 1], (float)vectMeshNormal[i + 2]);
                pt = (Vector3f)(transform * pt);
                vectNormals.Add(pt);
            }

            for (i = 0; i < vectMeshUV.Length; i += 3)
            {
                Vector2f pt = new Vector2f((float)vectMeshUV[i], (float)vectMeshUV[i + 1]);
                vectUVs.Add(pt);
            }

            // Indices are copied unchanged, so a value k refers to the k-th vertex triple
            // converted above.
            vectTri.AddRange(vectMeshTriangle);
            // The new body is built for the component's mesh-body collection and registered with
            // the component before its payload and mesh are filled in.
            FreewayMeshBody body1 = new FreewayMeshBody(component.MeshBodies);
            component.AddMeshBody(body1);

            Payload p = new Payload(body1);
            p.Coordinates = vectVerts;
            p.Normals = vectNormals;
            body1.Payloads.Add(p);
            Mesh mesh = new Mesh(p, vectTri, null);
            body1.Meshes.Add(mesh);
            mesh.TwoSided = true;
            Material mat = new Material(component.Document.Materials);

            mat.AmbientColor = col;
            mat.DiffuseColor = col;
            mat.EmissiveColor = System.Drawing.Color.Black;
            mat.SpecularColor = col;
            // Opacity depends only on isTransparent and is either 0.5 or 1; the alpha packed into
            // col is set separately on the colors.
            if (isTransparent)
            {
                mat.Opacity = 0.5;
            }
            else
            {
                mat.Opacity=1;                
            }
            mesh.Material = mat;
        }

        /// <summary>
        /// Uses the same vertex and normal conversion as AddBodySceneNode but adds the payload and
        /// mesh to gcBody; it takes no UVs and sets no material and no TwoSided flag.
        /// </summary>
        public static void AddToBodySceneNode(FreewayMeshBody gcBody, double[] vectMeshVertex, int[] vectMeshTriangle, double[] vectMeshNormal, Matrix3d transform)
        {
            List<Point3f> vectVerts = new List<Point3f>(vectMeshVertex.Length);            
            List<Vector3f> vectNormals = new List<Vector3f>(vectMeshNormal.Length);
            List<Int32> vectTri = new List<int>(vectMeshTriangle.Length);

            int i;
            for (i = 0; i < vectMeshVertex.Length; i += 3)
            {
                Point3f pt = new Point3f((float)vectMeshVertex[i], (float)vectMeshVertex[i + 1], (float)vectMeshVertex[i + 2]);
                pt = (Point3f)(transform * pt);
                vectVerts.Add(pt);
            }

            for (i = 0; i < vectMeshNormal.Length; i += 3)
            {
                Vector3f pt = new Vector3f((float)vectMeshNormal[i], (float)vectMeshNormal[i + 1], (float)vectMeshNormal[i + 2]);
                pt = (Vector3f)(transform * pt);
                vectNormals.Add(pt);
            }

            vectTri.AddRange(vectMeshTriangle);
            Payload p = new Payload(gcBody);
            p.Coordinates = vectVerts;
            p.Normals = vectNormals;
            gcBody.Payloads.Add(p);
            Mesh mesh = new Mesh(p, vectTri, null);
            gcBody.Meshes.Add(mesh);
        }
    }
}
