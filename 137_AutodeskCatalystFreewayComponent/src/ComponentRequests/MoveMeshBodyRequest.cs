/*
 * Moves or scales a set of mesh bodies by rewriting their mesh vertex and normal data through a
 * matrix. The request stores the bodies and takes the matrix and a scale flag through
 * SetTransformationMatrix. On Execute it transforms each body at once, then builds a
 * MeshBodyMoveTransaction holding the same matrix and flag. That transaction undoes by applying
 * the inverted matrix and redoes by applying the matrix again, both through the shared static
 * ApplyTransformation.
 */
using Autodesk.Catalyst;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class MoveMeshBodyRequest : BaseComponentRequest
    {
        private List<FreewayMeshBody> mBodiesList;
        /// <summary>
        /// Stays identity unless SetTransformationMatrix is called before Execute; with identity,
        /// geometry keeps its place but the payloads are still rebuilt.
        /// </summary>
        private Matrix3d mTransform = Matrix3d.Identity;
        private bool mbScale = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fwDoc"></param>
        /// <param name="bodies"></param>
        public MoveMeshBodyRequest(FreewayDocument fwDoc, List<FreewayMeshBody> bodies)
            : base(fwDoc)
        {
            mBodiesList = bodies;
        }

        /// <summary>
        /// Sets transformation matrix
        /// </summary>
        public void SetTransformationMatrix(Matrix3d mat, bool bScale = false)
        {
            mTransform = mat;
            mbScale = bScale;
        }

        /// <summary>
        /// Executes actual bodies move.
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            if (mBodiesList != null)
            {
                foreach (FreewayMeshBody body in mBodiesList)
                {
                    // The body is changed first and the transaction records the step afterwards,
                    // taking Preview from the request because its own constructor passes false.
                    MeshBodyMoveTransaction.ApplyTransformation(body, mTransform, mbScale);
                    MeshBodyMoveTransaction t = new MeshBodyMoveTransaction(FreewayDocument, body, mTransform, mbScale);
                    t.Preview = Preview;
                }
            }
        }
    }

	/// <summary>
    /// Move transaction - mesh bodies
    /// </summary>
    internal class MeshBodyMoveTransaction : FreewayTransaction
    {
        private FreewayMeshBody mBody = null;
        private Matrix3d mTransform = Matrix3d.Identity;      
        private bool mbScale = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document"></param>
        /// <param name="body"></param>
        /// <param name="transform">Transformation to apply</param>
        /// <param name="bScale">Whether the transformation is a scale</param>
        public MeshBodyMoveTransaction(FreewayDocument document, FreewayMeshBody body, Matrix3d transform, bool bScale)
            : base(document, false)
        {
            mBody = body;
            mTransform = transform;
            mbScale = bScale;
        }

        /// <summary>
        /// UndoBuffer Size used Separately in UndoBuffer Size Calculation and Limit
        /// </summary>
        public override uint Size
        {
            get
            {
                return 4;
            }
        }

        /// <summary>
        /// Apply transform matrix to mesh body.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="matrix"></param>
        /// <param name="bScale"></param>
        public static void ApplyTransformation(Body body, Matrix3d matrix, bool bScale)
        {
            foreach (Mesh entity in body.Meshes)
            {
                // Fresh lists are built so that the new payload replaces the old one through
                // UpdatePayload, rather than the coordinates being edited in place.
                List<Point3f> newVertices = new List<Point3f>();
                List<Vector3f> newNormals = new List<Vector3f>();

                foreach (Point3f p in entity.Payload.Coordinates)
                {
                    newVertices.Add((Point3f)(matrix * p));
                }

                foreach (Vector3f p in entity.Payload.Normals)
                {
                    // When the flag marks a scale, normals are kept as they are; otherwise each
                    // normal goes through the same matrix as the vertices.
                    if (bScale)
                        newNormals.Add(p);
                    else
                        newNormals.Add((Vector3f)(matrix * p));
                }
              
                Payload newPayload = new Payload(body);
                newPayload.Coordinates = newVertices;
                newPayload.Normals = newNormals;
                // Texture coordinates are carried over and the existing index list is reused, so
                // the mesh keeps its topology and vertex order and only positions and normals
                // change.
                newPayload.TextureCoordinates = entity.Payload.TextureCoordinates;
                entity.UpdatePayload(newPayload, entity.PayloadIndices);
                entity.TwoSided = true;
            }
        }

        /// <summary>
        /// Undo function for move bodies
        /// </summary>
        public override void Undo()
        {
            // Undo applies the inverse of the stored transform: a move by (5, 0, 0) is undone by a
            // move by (-5, 0, 0). The same scale flag is passed, so when it is set the normals are
            // again left untouched.
            Matrix3d inverse = mTransform;
            inverse.invert();
            ApplyTransformation(mBody, inverse, mbScale);
        }

        /// <summary>
        /// Redo Function for move bodies
        /// </summary>
        public override void Redo()
        {
            ApplyTransformation(mBody, mTransform, mbScale);
        }
    }
}
