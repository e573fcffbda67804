using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Core.Utility;
using System;


namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// Represents an edge model primitive.
    /// </summary>
    public class Edge : Line, IDisplayNode
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Edge class
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <param name="payloadIndices">The payload indices.</param>
        /// <param name="curve">The curve.</param>
        public Edge(Payload payload, List<int> payloadIndices, Curve3d curve)
            : base(payload, payloadIndices, curve)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Edge class
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <param name="payloadIndices">The payload indices.</param>
        /// <param name="curve">The curve.</param>
        public Edge(Payload payload, int[] payloadIndices, Curve3d curve)
            : base(payload, payloadIndices, curve)
        {
        }

        /// <summary>
        /// This constructor is required by the framework and cannot be removed or modified
        /// </summary>
        /// <param name="context">IRegisteredTypeActivationContext</param>
        /// <exclude/>
        public Edge(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        #endregion Constructor

        /// <summary>
        /// Add a Face association to the edge.
        /// </summary>
        /// <param name="f">The Face to add.</param>
        public void Add(Face f)
        {
            // An edge with no owning body gets no association; the call is silently ignored.
            Body b = Body;
            if (null != b)
            {
                // Passing true creates the edge's face list on demand, so both lists exist before
                // either is written.
                EdgeFaces edgeFaces = b.FacesFor(this, true);
                edgeFaces.Add(f);

                // The link is stored in both directions, edge to faces and face to edges, so Has
                // and the face's edge lookups agree; changing one side without the other leaves
                // them out of step.
                FaceEdges faceEdges = b.EdgesFor(f, true);
                faceEdges.Add(this);
            }
        }

        /// <summary>
        /// Checks if the edge has a specific face.
        /// </summary>
        /// <param name="f">The face to check for.</param>
        /// <returns>Returns true if the face is present, false if not</returns>
        public bool Has(Face f)
        {
            Body b = Body;
            EdgeFaces edgeFaces = null;
            bool ret = false;

            if (null != b)
            {
                // Passing false only looks up the list and does not create one, so a query never
                // adds empty entries to the body.
                edgeFaces = b.FacesFor(this, false);

                if (null != edgeFaces)
                {
                    ret = edgeFaces.Contains(f);
                }
            }

            return ret;
        }

        /// <summary>
        /// Remove a Face association from the edge.
        /// </summary>
        /// <param name="face">The Face to remove.</param>
        public void Remove(Face face)
        {
            Body body = Body;
            FaceEdges faceEdges = null;
            EdgeFaces edgeFaces = null;

            if (null != body)
            {
                // Both directions are cleared independently; a missing list on one side does not
                // stop removal from the other.
                edgeFaces = body.FacesFor(this, false);
                if (null != edgeFaces)
                {
                    edgeFaces.Remove(face);
                }

                faceEdges = body.EdgesFor(face, false);
                if (null != faceEdges)
                {
                    faceEdges.Remove(this);
                }
            }
        }

        /// <summary>
        /// Enumerates the Faces associated with the edge.
        /// </summary>
        public IEnumerable<Face> FaceEnumerator
        {
            get
            {
                var body = Body;
                // With no body or no face list the caller gets an empty sequence rather than null,
                // so it can always be enumerated.
                if (body != null)
                {
                    EdgeFaces edgeFaces = body.FacesFor(this, false);
                    if (null != edgeFaces)
                    {
                        return edgeFaces;
                    }
                }
                return new EmptyEnumerable<Face>();
            }
        }

        #region Serialization

        /// <summary>
        /// Save this Edge to storage
        /// </summary>
        /// <param name="context">IStorageContext</param>
        public override void Save(IStorageContext context)
        {
            // The edge saves itself as a Line base section, so its stored layout is the same as a
            // plain line's.
            context.CurrentStream.PushBase("Line");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        /// <summary>
        /// Load this Edge from storage
        /// </summary>
        /// <param name="context">IStorageContext</param>
        public override void Load(IStorageContext context)
        {
            UInt64 version = context.CurrentObject.StorageObjectVersion;

            // Only storage version 0 is read; any other version loads nothing from the Line base
            // section.
            if (0 == version)
            {
                context.CurrentStream.PushBase("Line");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
        }

        #endregion Serialization
    }
}
