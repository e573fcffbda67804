/*
 * A line entity that holds a curve and its own array of indices into a shared Payload, and shows
 * that geometry through the mesh interface. Index changes go through PayloadIndicesArray, which
 * reports them to the payload and dirties the line graphics factory's index buffer cache. The
 * UpdatePayload overloads move the line to another payload, then tell the body's coalescer and ask
 * the graphics factory to redraw. Most mesh members pass straight through to the Payload. The
 * index array, format and curve are saved and loaded in two storage versions.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Events;
using Autodesk.Catalyst.Components.Body.PlugInImplementation;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    public class Line : Entity, ILineMesh
    {
        /// <summary>
        /// Stored and handed back as given; nothing in this class reads its geometry.
        /// </summary>
        protected Curve3d mCurve = null;
        /// <summary>
        /// The line's positions in the payload's vertex data, kept as the caller's array rather
        /// than a copy. Null means the line has no indices.
        /// </summary>
        protected int[] mPayloadIndices = null;

        /// <summary>
        /// Decides how PrimitiveCount groups the indices into segments. Objects loaded from version
        /// 0 always get LineStrip.
        /// </summary>
        private LineFormat mLineFormat = LineFormat.LineStrip;

        public Line(Payload payload, List<int> payloadIndices, Curve3d curve)
            : base(payload)
        {
            mCurve = curve;
            // The base constructor has already registered this entity with the payload using an
            // empty range (0, -1). This setter goes through Payload to update that use, so these
            // constructors need a payload that is not null.
            PayloadIndices = payloadIndices;
        }

        public Line(Payload payload, int[] payloadIndices, Curve3d curve)
            : base(payload)
        {
            mCurve = curve;
            PayloadIndicesArray = payloadIndices;
        }

        public Line(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        #region Public Methods
        /// <summary>
        /// Used when editing or resizes the payload causes moving of indices
        /// </summary>
        public override void ShiftIndices( int offset )
        {
            // Adds the offset to each index in place. For example, indices [0,1,2] shifted by 10
            // become [10,11,12]. Entity.UpdatePayload calls this with the distance its first index
            // moved.
            if (null != mPayloadIndices)
            {
                for (int i = 0; i < mPayloadIndices.Length; i++)
                {
                    mPayloadIndices[i] += offset;
                }
            }

            // The base version returns at once for a zero offset. Otherwise it marks the line
            // factory's index buffer cache dirty.
            base.ShiftIndices(offset);
        }

        public override List<int> PayloadIndices
        {
            get
            {
                // Each call builds a new list, so editing the returned list does not change the
                // line. Change it through the setter instead.
                if (null == mPayloadIndices)
                {
                    return null;
                }

                int lNumIndices = mPayloadIndices.Length;
                List<int> rIndices = new List<int>(mPayloadIndices.Length);
                for (int lIndex = 0; lIndex < lNumIndices; lIndex++)
                {
                    rIndices.Add(mPayloadIndices[lIndex]);
                }

                return rIndices;
            }

            set
            {
                int[] lTmpIndices = null;

                // A null or empty list is stored as a null array, not as an empty one.
                if (null != value && value.Count > 0)
                {
                    lTmpIndices = new int[value.Count];
                    for (int lIndex = 0; lIndex < value.Count; lIndex++)
                    {
                        lTmpIndices[lIndex] = value[lIndex];
                    }                 
                }

                PayloadIndicesArray = lTmpIndices;
            }
        }
        public override int[] PayloadIndicesArray
        {
            get
            {
                return mPayloadIndices;
            }

            set
            {
                mPayloadIndices = value;
                // Tells the payload that this entity's indices have changed.
                Payload.UpdateUse(this);

                // Notify the backup graphics factory that something we're watching has changed
                TypedPathedObject<IDisplayNode, IDisplayNode> lParent = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                DisplayNodeGraphicsFactoryDirtyCachesRequest lRequest = 
                    new DisplayNodeGraphicsFactoryDirtyCachesRequest( lParent, DisplayNodeGraphicsFactoryDirtyCachesRequest.CacheTypes.IndexBufferCache );
                Graphics.LineGraphicsFactory.Instance.Dirty( lRequest );
            }
        }

        public Curve3d Curve
        {
            get
            {
                return mCurve;
            }

            set
            {
                mCurve = value;
            }
        }

        public void UpdatePayload(Payload payload, int[] payloadIndices)
        {
            // Entity's UpdatePayload(payload) re-registers this entity under its current index
            // range. With a null payload it only removes the entity from its old payload and
            // unhooks the cache event.
            UpdatePayload(payload);
            // The new indices are set after the payload switch, so UpdateUse is called on the new
            // payload.
            PayloadIndicesArray = payloadIndices;

            // notify the coalescer of the updates
            Body.CoalescedLineLists.EntityPayloadUpdated( this );
            
            // Notify any graphics factory, via the dirty node mechanism.
            TypedPathedObject<IDisplayNode, IDisplayNode> lParent = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            DisplayNodeGraphicsFactoryUpdateRequest lRequest = new DisplayNodeGraphicsFactoryUpdateRequest(lParent, UpdateFlags.Draw);
            // Resolves to LineGraphicsFactory.Instance through the GraphicsFactory override.
            lParent.Object.GraphicsFactory.Update(lRequest);
        }

        public void UpdatePayload(Payload payload, List<int> payloadIndices)
        {
            // Let everyone know we'll update, giving them the chance to identify our existing
            // position in the body 
            BodyEventEntityContext lEventContext = new BodyEventEntityContext(this, EventContextTiming.Pre);
            // The Pre event fires before anything changes, so listeners can still see where the
            // line sits in the body.
            PlugInImplementation.PlugIn.gBodyEvents.FireEntityUpdated(lEventContext);


            UpdatePayload(payload);
            PayloadIndices = payloadIndices;

            // Notify the coalescer of the updates
            Body.CoalescedLineLists.EntityPayloadUpdated( this );

            // ... then update, and notify anyone listening
            lEventContext.Timing = EventContextTiming.Post;
            // The same context object is fired again with its timing switched to Post.
            PlugInImplementation.PlugIn.gBodyEvents.FireEntityUpdated(lEventContext);

            // Notify any graphics factory, via the dirty node mechanism.
            TypedPathedObject<IDisplayNode, IDisplayNode> lParent = 
                new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            DisplayNodeGraphicsFactoryUpdateRequest lRequest = 
                new DisplayNodeGraphicsFactoryUpdateRequest(lParent, UpdateFlags.Draw);
            lParent.Object.GraphicsFactory.Update(lRequest);
        }
        #endregion

        #region Storage
        public override void Save(IStorageContext context)
        {
            // Entity's fields are written inside a pushed "Entity" base scope. Load reads them
            // back the same way, so the two must stay matched.
            context.CurrentStream.PushBase("Entity");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveEntity3d("Curve", mCurve);
            context.CurrentStream.SaveInt32Array("PayloadIndices", mPayloadIndices);
            // The enum is stored as a raw uint, and Load casts it back to LineFormat.
            context.CurrentStream.SaveUInt32("LineFormat", (uint)mLineFormat);
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            // Version 0 stored no line format.
            if (0ul == version)
            {
                context.CurrentStream.PushBase("Entity");
                base.Load(context);
                context.CurrentStream.PopBase();
                Entity3d lSurface = null;
                // The curve is read from the key "Curve", the same key Save writes.
                context.CurrentStream.LoadEntity3d("Curve", out lSurface);
                mCurve = lSurface as Curve3d;

                context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);

                mLineFormat = LineFormat.LineStrip;
            }

            // Version 1 reads the same fields as version 0, plus the stored format.
            if (1ul == version)
            {
                context.CurrentStream.PushBase("Entity");
                base.Load(context);
                context.CurrentStream.PopBase();
                Entity3d lSurface = null;
                context.CurrentStream.LoadEntity3d("Curve", out lSurface);
                mCurve = lSurface as Curve3d;

                context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);

                uint lFormat = 0;
                context.CurrentStream.LoadUInt32("LineFormat", out lFormat);
                mLineFormat = (LineFormat)lFormat;
            }
        }
        #endregion

        #region IDisplayNode Methods
        public override IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get
            {
                return Graphics.LineGraphicsFactory.Instance;
            }
        }
        #endregion

        #region IBaseMesh Methods

        bool IBaseMesh.HasPositions
        {
            get { return this.Payload.HasCoordinates; }
        }

        int IBaseMesh.PositionCount
        {
            // This is the payload's whole vertex count, not the number of indices this line uses.
            get { return this.Payload.Count; }
        }

        float[] IBaseMesh.Positions
        {
            // The payload's full coordinate array. Callers pick this line's vertices out of it
            // using Indices.
            get { return this.Payload.CoordinatesArray; }
        }

        bool IBaseMesh.HasColors
        {
            get { return false; }
        }

        /// <summary>
        /// indicates whether the colors if any (returned by color) indicate transparency
        /// </summary>
        bool IBaseMesh.IsTransparent
        {
            get
            {
                return false;
            }
        }


        System.Drawing.Color[] IBaseMesh.Colors
        {
            get { return null; }
        }

        bool IBaseMesh.HasNormals
        {
            get { return this.Payload.HasNormals; }
        }

        float[] IBaseMesh.Normals
        {
            get { return this.Payload.NormalsArray; }
        }

        bool IBaseMesh.HasTextureCoordinates
        {
            get { return this.Payload.HasTextureCoordinates; }
        }

        float[] IBaseMesh.TextureCoordinates
        {
            get { return this.Payload.TextureCoordinatesArray; }
        }

        bool IBaseMesh.HasIndices
        {
            get
            {
                int[] indices = this.PayloadIndicesArray;

                // False for both a null and an empty index array.
                return (null != indices && indices.Length > 0);
            }
        }

        int[] IBaseMesh.Indices
        {
            get
            {
                int[] indices = this.PayloadIndicesArray;

                // The stored array itself. Changes made to it skip UpdateUse and cache dirtying.
                return indices;
            }
        }

        public virtual int PrimitiveCount
        {
            get 
            {
                int[] indices = this.PayloadIndicesArray;
                // With no indices there are no segments.
                if (null == indices)
                {
                    return 0;
                }

                int count = 0;

                switch( this.Format )
                {
                    case LineFormat.LinePairs:
                        // Each pair of indices is one segment, so 6 indices give 3 segments, and
                        // an odd trailing index is dropped.
                        count = indices.Length / 2;
                        break;
                    case LineFormat.LineStrip:
                        // Neighbouring indices share endpoints, so 6 indices give 5 segments. Any
                        // other format leaves the count at 0.
                        count = indices.Length - 1;
                        break;
                }

                return count;
            }
        }

        Point3f IBaseMesh.GetVertex(int index)
        {
            int[] lLocs = this.PayloadIndicesArray;

            // The index is a position in this line's index array. With indices [7,3], GetVertex(1)
            // reads payload vertex 3.
            int payloadIndex = lLocs[index];

            // Reads only the position of one vertex into the shared three-float scratch buffer.
            // The values are copied into a new Point3f before it is returned.
            this.Payload.GetVertex(payloadIndex, 0, 1, sFloatBuffer, null, null, null);

            return new Point3f(sFloatBuffer[0], sFloatBuffer[1], sFloatBuffer[2]);
        }

        Vector3f IBaseMesh.GetVertexNormal(int index)
        {
            int[] lLocs = this.PayloadIndicesArray;

            int payloadIndex = lLocs[index];

            // Passes the scratch buffer in the normals slot, so only the normal is read.
            this.Payload.GetVertex(payloadIndex, 0, 1, null, null, sFloatBuffer, null);

            return new Vector3f(sFloatBuffer[0], sFloatBuffer[1], sFloatBuffer[2]);
        }

        void IBaseMesh.GetVertex(int src, int dst, float[] arrPositions, Color[] arrColors, 
            float[] arrNormals, float[] arrTexCoords)
        {
            // Unlike the single-index overloads, src goes to the payload unchanged. It is a
            // payload vertex index, and one vertex is copied into slot dst of the arrays.
            this.Payload.GetVertex(src, dst, 1, arrPositions, arrColors, arrNormals, arrTexCoords);
        }

        public virtual LineFormat Format
        {
            get
            {
                return mLineFormat;
            }

            set
            {
                mLineFormat = value;
            }
        }

        IVertexBufferData IBaseMesh.VertexBufferFor(object targetKey)
        {
            return this.Payload.VertexBufferFor(targetKey);
        }

        int IBaseMesh.DecalTextureCoordinatesSetCount { get { return 0; } }

        float[] IBaseMesh.GetDecalTextureCoordinateByIndex(int index) { return null; }

        #endregion

        void IBaseMesh.MapVertexBuffer()
        {
            // Without a payload there is no vertex buffer, so mapping and unmapping do nothing.
            if (null == this.Payload)
            {
                return;
            }

            this.Payload.MapVertexBuffer();
        }

        void IBaseMesh.UnMapVertexBuffer()
        {
            if (null == this.Payload)
            {
                return;
            }

            this.Payload.UnMapVertexBuffer();
        }

        void Components.Interfaces.Core.IVisitable.Accept(Components.Interfaces.Core.VisitorContext context)
        {
            // Hands this line to the visitor.
            context.VisitThis(this);
        }

        /// <summary>
        /// Static, so every Line shares this one buffer. It holds x, y and z for one vertex read at
        /// a time.
        /// </summary>
        static private float[] sFloatBuffer = new float[3];

    }


}
