using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Catalyst.Components.Body.Graphics;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// The Edges class represents a list (fixed array) of edge objects in the body.
    /// </summary>
    public class Edges : Entities<Edge>
    {
        /// <summary>
        /// <para>This construct is used to create a new entity list.  </para>
        /// </summary>
        /// <param name="body">Body contains this entity (edge) list.</param>
        public Edges(Body body)
            : base(body)
        {
        }

        /// <summary>
        /// <para>This constructor is used by the MemberwiseActivation/CallbackActivation mechanism </para>
        /// <para> to support IStorageObject fault activation.  If you are a developer and are </para>
        /// <para> instantiating new object use one of the other constructors.</para>
        /// </summary>
        /// <param name="context">Context defines the StorageProvider for the new object.</param>
        public Edges(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// <para>This method takes a Curve3d and produces a new edge using that curve.  </para>
        /// <para> This facility exists because many components work with Curve3d objects</para>
        /// <para> as a convenience format to pass around geometric items.</para>
        /// </summary>
        /// <param name="curve">The Curve3d to use to create the edge.</param>
        /// <returns>A new edge entity the same as the curve passed in.</returns>
        public Edge AddFromCurve3d(Curve3d curve)
        {
            // Only LineSeg3d curves are supported. Any other curve, or null, returns null and adds
            // nothing.
            Edge retVal = null;
            LineSeg3d lineSeg3d = curve as LineSeg3d;

            if (null != lineSeg3d)
            {
                // The two endpoints are narrowed to Point3f and stored in a new payload, with
                // indices 0 and 1 referring to them.
                List<Point3f> coordinates = new List<Point3f>(2);
                coordinates.Add((Point3f)lineSeg3d.start);
                coordinates.Add((Point3f)lineSeg3d.end);
                List<int> indices = new List<int>(2);
                indices.Add(0); //first point in "coordinates" list
                indices.Add(1); //second point in "coordinates" list
                Payload entityData = new Payload(Body);
                entityData.Coordinates = coordinates;
                // The payload is registered with the body before the edge is built on it.
                Body.Payloads.Add(entityData);
                retVal = new Edge(entityData, indices, curve);
                // Adding through Body.Edges also notifies the coalesced line lists.
                Body.Edges.Add(retVal);
            }

            return retVal;
        }

        #region entity list overloads
        /// <summary>
        /// Add an edge to the list.
        /// </summary>
        /// <param name="entity">The entity to add.</param>
        public override void Add(Edge entity)
        {
            base.Add(entity);

            // The coalesced line lists are told after the edge is in the list, so the edge is
            // already present when they react.
            Body.CoalescedLineLists.EntityAdded(entity);
        }

        /// <summary>
        /// Remove an edge from the list.
        /// </summary>
        /// <param name="entity">The entity to remove.</param>
        public override void Remove(Edge entity)
        {
            // The coalesced line lists are told before the edge leaves the list, while it can
            // still be found.
            Body.CoalescedLineLists.EntityRemoved(entity);

            base.Remove(entity);

            // We can keep our Payloads clean by removing unreferenced ones.
            entity.UpdatePayload(null);
        }
        #endregion
        #region display object overloads
        /// <summary>
        /// <para>Override the display node graphics factory method for generating display nodes from the entity.</para>
        /// </summary>
        public override IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return EdgesGraphicsFactory.Instance; }
        }
        #endregion

        /// <summary>
        /// <para>This method persists the edge (entity) list to local storage.  </para>
        /// <remarks>Internal use only.</remarks>
        /// </summary>
        /// <param name="context">Stream context needed to persist a body.</param>
        public override void Save(IStorageContext context)
        {
            // The base state is saved under "Entities". Load pushes the same name.
            context.CurrentStream.PushBase("Entities");
            base.Save(context);
            context.CurrentStream.PopBase();
        }
        /// <summary>
        /// <para>This method unpersists the edge (entity) list from local storage. </para>
        /// <remarks>Internal use only.</remarks>  
        /// </summary>
        /// <param name="context">Stream context needed persist a body.</param>
        public override void Load(IStorageContext context)
        {
            ulong ver = context.CurrentObject.StorageObjectVersion;
            // Only the Initial layout is read. Any other version loads nothing.
            if ((UInt64)PlugIn.Globals.RegisteredTypeVersions.Edges.Initial == ver)
            {
                context.CurrentStream.PushBase("Entities");

                base.Load(context);

                context.CurrentStream.PopBase();
            }
        }
    }
}
