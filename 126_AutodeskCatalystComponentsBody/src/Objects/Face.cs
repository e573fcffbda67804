/*
 * A body's mesh face whose edge links are kept in tables owned by its Body, not in the face. Add
 * writes both the face-to-edges and edge-to-faces entries, asking the body to create the tables if
 * needed. Has, Remove and EdgeEnumerator look tables up without creating them. Without an owning
 * Body these members do nothing, or return false, an empty sequence or zero. Save and Load wrap
 * the base mesh data in a "Mesh" base section.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Body.Graphics;

namespace Autodesk.Catalyst.Components.Body.Objects
{
	public class Face : Mesh
	{
		public Face(
			  Payload payload
			, List<int> payloadIndices
			, Surface surface)
			: base(payload, payloadIndices, surface)
		{
		}
		public Face(Components.Interfaces.Types.IRegisteredTypeActivationContext context) : base(context) { }
		/// <summary>
		/// Both directions are updated so that lookups from a face and from an edge agree. Remove
		/// undoes both.
		/// </summary>
		public void Add(Edge e)
		{
			Body body = Body;
			if (null != body)
			{
				FaceEdges faceEdges = body.EdgesFor( this, true );
				faceEdges.Add(e);

				EdgeFaces edgeFaces = body.FacesFor( e, true );
				edgeFaces.Add(this);
			}
		}

		public bool Has(Edge e)
		{
			Body body = Body;
			FaceEdges faceEdges = null;
			bool has = false;
			if (null != body)
				if (null != (faceEdges = body.EdgesFor(this, false)))
					has = faceEdges.Contains(e);

			return has;
		}

		/// <summary>
		/// Each side is removed on its own, so a link missing on one side is still cleared from the
		/// other.
		/// </summary>
		public void Remove(Edge e)
		{
			Body body = Body;
			FaceEdges faceEdges = null;
			if (null != body)
			{
				if (null != (faceEdges = body.EdgesFor(this, false)))
					faceEdges.Remove(e);

				EdgeFaces edgeFaces = null;
				if (null != (edgeFaces = body.FacesFor(e, false)))
					edgeFaces.Remove(this);
			}
		}

		public IEnumerable<Edge> EdgeEnumerator
		{
			get
			{
				Body body = Body;
				FaceEdges faceEdges = null;
				if (null != body)
					if (null != (faceEdges = body.EdgesFor(this, false)))
						return faceEdges;

				// Returns an empty sequence instead of null, so callers can iterate without
				// checking.
				return new EmptyEnumerable<Edge>();
			}
		}

		public uint FaceId
		{
			get
			{
				uint faceId = 0;
				Body body = Body;
				if (null != body)
				{
					// Unlike the other lookups this passes true, so reading FaceId creates the
					// face's edge table if it has none.
					FaceEdges faceEdges = body.EdgesFor( this, true );
					faceId = faceEdges.FaceId;
				}

				return faceId;
			}
		}

		public override IDisplayNodeGraphicsFactory GraphicsFactory
		{
			get { return FaceGraphicsFactory.Instance; }
		}

		public override void Save(IStorageContext context)
		{
			context.CurrentStream.PushBase("Mesh");
			base.Save(context);
			context.CurrentStream.PopBase();
		}

		public override void Load(IStorageContext context)
		{
			// Only version 0 is read, and any other version loads nothing.
			switch (context.CurrentObject.StorageObjectVersion)
			{
				case 0:
					context.CurrentStream.PushBase("Mesh");
					base.Load(context);
					context.CurrentStream.PopBase();
					break;
			}
		}
	}
}
