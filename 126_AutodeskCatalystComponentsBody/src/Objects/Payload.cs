using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Providers;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.Services;
using Autodesk.Catalyst.Components.Body.Interfaces;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// Stores geometry, normals, and related data defined by a body operation.
    /// </summary>
    /// 
    /// <remarks>
    /// The data in a Payload object is inherited by its child objects and is 
    /// organized in a vertex buffer
    /// </remarks>
    /// 
    public class Payload : StorageObject, IRenderCacheContainer, IStorageObjectCloneable
    {
        #region member data

        private StorageObjectHandle<Body> mBody;
        private IVertexBufferData mBuffer;
        private StorageObjectHandle<ProviderInformation> mProviderInformation;
        private LinkedList<PayloadParticipant> mPayloadParticipants;
        private IRenderCacheForVertexBuffer mRenderCacheForFrontVertexBuffer;
        private List<IndexRange> mInvalidatedIndices;
        #endregion 

        #region member functions
        public Payload(Body body)
            : base(body._StorageProvider)
        {
            mBody = body;
            mPayloadParticipants = new LinkedList<PayloadParticipant>();
        }

        /// <summary>
        /// The coordinates array is stored without copying, as x,y,z triples, 3 floats per vertex.
        /// </summary>
        public Payload(Body body, float[] arrCoordinates) :
            base(body._StorageProvider)
        {
            mBody = body;

            GetInternalBuffer().mCoordinates = arrCoordinates;

            mPayloadParticipants = new LinkedList<PayloadParticipant>();
        }

        public Payload(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Ranges are only appended, never merged or cleared here. The list stays null until the
        /// first range is added, and readers of InvalidatedIndices must allow for that.
        /// </summary>
        internal void InvalidateIndices(IndexRange indexRange)
        {
            if (mInvalidatedIndices == null)
            {
                mInvalidatedIndices = new List<IndexRange>();
            }
            mInvalidatedIndices.Add(indexRange);
        }

        /// <summary>
        /// A linear search that returns the first participant for the entity, or null if there is
        /// none. AddUse does not check for an existing entry, so the same entity can appear more
        /// than once.
        /// </summary>
        internal PayloadParticipant GetParticipantInfoFromEntity(Entity entity)
        {
            foreach (PayloadParticipant use in mPayloadParticipants)
            {
                if (use.Entity == entity) return use;
            }
            return null;
        }

        /// <summary>
        /// Indicates whether the specified object is an entity of the
        /// payload.
        /// </summary>
        /// <param name="use">An object.</param>
        /// <returns>True if specified object is a payload entity; false otherwise.</returns>
        internal bool HasUse(Entity use)
        {
            return (null != GetParticipantInfoFromEntity(use));
        }


        /// <summary>
        /// Adds an object to the payload.
        /// </summary>
        /// <param name="use">An Object to add to the payload.</param>
        internal void AddUse(Entity use, IndexRange indexRange)
        {
            PayloadParticipant newParticipant = new PayloadParticipant
                (use, indexRange.FirstIndex, indexRange.LastIndex);
            mPayloadParticipants.AddLast(newParticipant);
        }

        /// <summary>
        /// Removes an object from the payload.
        /// </summary>
        /// <param name="use">An object.</param>
        internal void RemoveUse(Entity use)
        {
            // If use has no participant entry, participant is null. LinkedList.Remove(null) then
            // finds nothing, and the invalidation below would dereference null.
            PayloadParticipant participant = GetParticipantInfoFromEntity(use);
            mPayloadParticipants.Remove(participant);

            // If there are no more users of this payload, release the buffer
            if (0 == this.Uses)
            {
                Body.Payloads.Remove(this);
            }
            else
            {
                ICoalescedEntity coalescedEntity = use as ICoalescedEntity;
                if (coalescedEntity == null)
                {
                    IndexRange range;
                    range.FirstIndex = participant.FirstPayloadIndex;
                    range.LastIndex = participant.LastPayloadIndex;
                    InvalidateIndices(range);
                }
            }
        }

        /// <summary>
        /// Updates the index range of an entity in a payload.
        /// </summary>
        /// <param name="use">An object.</param>
        internal void UpdateUse(Entity use)
        {
            PayloadParticipant participant = GetParticipantInfoFromEntity(use);
            if (participant != null)
            {
                IndexRange indexRange = use.PayloadIndicesRange;

                participant.FirstPayloadIndex = indexRange.FirstIndex;
                participant.LastPayloadIndex = indexRange.LastIndex;
            }
        }

        /// <summary>
        /// Returns the buffer as a managed VertexBuffer and converts it first when it is some other
        /// IVertexBufferData. The setters, Save and Load all write through this method, so any
        /// renderer-specific buffer is dropped in favour of a managed copy.
        /// </summary>
        private VertexBuffer GetInternalBuffer()
        {
            VertexBuffer vBuffer = mBuffer as VertexBuffer;

            if (vBuffer == null)
            {
                vBuffer = new VertexBuffer();
                // CopyFrom with a null mBuffer gives an empty buffer. That is how the constructor
                // taking coordinates gets a buffer before the first assignment.
                vBuffer.CopyFrom(mBuffer);
                mBuffer = vBuffer;
            }

            return vBuffer;
        }

        #endregion 

        #region interface IVertexArray implementation

        /// <summary>
        /// Updates internal buffer with new versions of components
        /// </summary>
        /// <param name="targetKey">The new target key</param>
        /// <returns>The vertex buffer for the target key.</returns>
        public IVertexBufferData VertexBufferFor(object targetKey)
        {
            IVertexBufferData vBuffer = mBuffer;

            // This dereferences mBuffer, so a buffer must already exist. That holds once a setter,
            // a constructor with coordinates, or Load has run.
            if (!mBuffer.IsFor(targetKey))
            {
                vBuffer = RendererDataService.Instance.CreateVertexObject(targetKey);
                if (vBuffer != null)
                {
                    vBuffer.CopyFrom(mBuffer);
                    mBuffer = vBuffer;
                }
            }

            return vBuffer;
        }

        public void GetVertex(int src, int dest, int len, float[] arrPos,
                                            Color[] arrColors, float[] arrNormals, float[] arrTexCoords)
        {
            mBuffer.GetVertex(src, dest, len, arrPos, arrColors, arrNormals, arrTexCoords);
        }

        public void MapVertexBuffer()
        {
            if (mBuffer != null)
            {
                mBuffer.MapVertexBuffer();
            }
        }

        public void UnMapVertexBuffer()
        {
            if (mBuffer != null)
            {
                mBuffer.UnMapVertexBuffer();
            }
        }

        /// <summary>
        /// Gets the number of vertices contained in this object.
        /// </summary>
        /// 
        /// <value>Number of vertices.</value>
        /// 
        /// <remarks>
        /// This is normally the same number of vertices as in the parent object.
        /// </remarks>
        /// 
        public int Count
        {
            // This dereferences mBuffer, so it requires a buffer to exist.
            get { return mBuffer.PositionCount; }
        }

        /// <summary>
        /// Gets flags indicating which streams contain actual data.
        /// </summary>
        /// 
        /// <value>Bit flags of included features.</value>
        /// 
        public PayloadFeatures Features
        {
            get
            {
                PayloadFeatures features =
                                    (HasCoordinates) ? PayloadFeatures.Coordinates : PayloadFeatures.None;
                features |= (HasNormals) ? PayloadFeatures.Normals : PayloadFeatures.None;
                features |= (HasTextureCoordinates) ? PayloadFeatures.TextureCoordinates : PayloadFeatures.None;
                features |= (HasColors) ? PayloadFeatures.FaceVertexColor : PayloadFeatures.None;

                return features;
            }
        }

        /// <summary>
        /// Accesses the body to which this payload object belongs.
        /// </summary>
        /// 
        /// <value>Parent body.</value>
        /// 
        public Body Body
        {
            get { return mBody; }
            set
            {
                mBody = value;
                // Setting the body also moves this object to the body's storage provider.
                StorageProvider = ((Body)mBody)._StorageProvider;
            }
        }

        /// <summary>
        /// Accesses vertex positions as a collection of 3D points.
        /// </summary>
        /// 
        /// <value>List of points.</value>
        /// 
        /// <remarks>
        /// There are two positions per edge coedge in the payload.
        /// </remarks>
        /// 
        public List<Point3f> Coordinates
        {
            get
            {
                if (false == HasCoordinates) return null;

                // Count comes from PositionCount, which falls back to the normals or texture
                // coordinate streams.
                int nElements = Count;
                List<Point3f> list = new List<Point3f>(nElements);
                float[] arr = new float[nElements * 3];
                mBuffer.GetVertex(0, 0, Count, arr, null, null, null);
                for (int ii = 0; ii < nElements; ii++)
                {
                    int offset = ii * 3;
                    Point3f point = new Point3f(arr[offset], arr[offset + 1], arr[offset + 2]);
                    list.Add(point);
                }
                return list;
            }
            set
            {
                // A null or empty list removes the positions stream entirely, so HasCoordinates
                // becomes false.
                if (value == null || value.Count == 0)
                {
                    GetInternalBuffer().mCoordinates = null;
                    return;
                }

                float[] arr = new float[value.Count * 3];
                int index = 0;
                for (int ii = 0; ii < value.Count; ii++)
                {
                    Point3f point = value[ii];
                    arr[index++] = point.x;
                    arr[index++] = point.y;
                    arr[index++] = point.z;
                }

                GetInternalBuffer().mCoordinates = arr;
            }
        }

        internal void CopyVerticesTo(int srcVtx, int destVtx, int len, float[] arrPositions,
                                                Color[] arrColors, float[] arrNormals, float[] arrTexCoords)
        {
            if (mBuffer != null)
            {
                mBuffer.GetVertex(srcVtx, destVtx, len, arrPositions, arrColors, arrNormals, arrTexCoords);
            }
        }

        /// <summary>
        /// Accesses vertex positions as a single floating-point array
        /// </summary>
        /// 
        /// <value>Array of floats.</value>
        /// 
        /// <remarks>
        ///  There are two positions per edge coedge in the payload.
        ///  This property is more efficient that Coordinates.
        /// </remarks>
        /// 
        public float[] CoordinatesArray
        {
            get
            {
                float[] retVal = null;
                if (mBuffer.HasPositions)
                {
                    VertexBuffer vBuffer = mBuffer as VertexBuffer;
                    if (vBuffer == null)
                    {
                        retVal = new float[mBuffer.PositionCount * 3];
                        mBuffer.GetVertex(0, 0, mBuffer.PositionCount, retVal, null, null, null);
                    }
                    else
                    {
                        retVal = vBuffer.mCoordinates;
                    }
                }
                return retVal;
            }
            set
            {
                GetInternalBuffer().mCoordinates = value;
            }
        }

        /// <summary>
        /// Indicates whether the payload has position information for its vertices.
        /// </summary>
        /// 
        /// <value>true, if the payload has positions.</value>
        /// 
        /// <remarks>
        /// True means that the stream is present. Position data may not be 
        /// actual values, depending how data is being stored (compressed for example)
        /// and whether loading from the database was performed.
        /// </remarks>
        /// 
        public bool HasCoordinates
        {
            get { return mBuffer.HasPositions; }
        }

        /// <summary>
        /// Accesses vertex normals as a collection of 3D vectors.
        /// </summary>
        /// 
        /// <value>List of Vectors.</value>
        /// 
        /// <remarks>
        /// There are two normals per edge coedge in the payload.
        /// </remarks>
        /// 
        public List<Vector3f> Normals
        {
            get
            {
                if (false == HasNormals) return null;

                int nElements = Count;
                List<Vector3f> list = new List<Vector3f>(nElements);
                float[] arr = new float[nElements * 3];
                mBuffer.GetVertex(0, 0, nElements, null, null, arr, null);

                for (int ii = 0; ii < nElements; ii++)
                {
                    int offset = ii * 3;
                    Vector3f normal = new Vector3f(arr[offset], arr[offset + 1], arr[offset + 2]);
                    list.Add(normal);
                }
                return list;
            }
            set
            {
                if (value == null || value.Count == 0)
                {
                    GetInternalBuffer().mNormals = null;
                    return;
                }

                float[] arr = new float[value.Count * 3];
                int index = 0;
                for (int ii = 0; ii < value.Count; ii++)
                {
                    Vector3f normal = value[ii];
                    arr[index++] = normal.x;
                    arr[index++] = normal.y;
                    arr[index++] = normal.z;
                }

                GetInternalBuffer().mNormals = arr;
            }
        }

        /// <summary>
        /// Accesses vertex normals as a floating-point array of 3x the normal
        /// count.
        /// </summary>
        /// 
        /// <value>Array of floats.</value>
        /// 
        /// <remarks>
        /// For each normal vector, it takes 3 floats (X,Y,Z) and places it
        /// consequentially in the array.  So the length of the array is 3*N where
        /// N = # of normal vectors.  There are two normals per edge coedge in the
        /// payload.
        /// This property is more efficient that Normals.  
        /// </remarks>
        /// 
        public float[] NormalsArray
        {
            get
            {
                float[] retVal = null;
                if (mBuffer.HasNormals)
                {
                    VertexBuffer vBuffer = mBuffer as VertexBuffer;
                    if (vBuffer == null)
                    {
                        retVal = new float[Count * 3];
                        mBuffer.GetVertex(0, 0, Count, null, null, retVal, null);
                    }
                    else
                    {
                        retVal = vBuffer.mNormals;
                    }
                }
                return retVal;
            }
            set
            {
                GetInternalBuffer().mNormals = value;
            }
        }

        /// <summary>
        /// Indicates if the underlying payload has normals.
        /// </summary>
        /// 
        /// <value>true, if the payload has normals.</value>
        /// 
        public bool HasNormals
        {
            get { return mBuffer.HasNormals; }
        }

        /// <summary>
        /// Accesses vertex texture coordinates as a collection of 2D vectors.
        /// </summary>
        /// 
        /// <value>List of vectors.</value>
        /// 
        /// <remarks>
        /// There are two texture coordinates per edge coedge in the payload.
        /// </remarks>
        /// 
        public List<Vector2f> TextureCoordinates
        {
            get
            {
                if (false == HasTextureCoordinates) return null;

                int nElements = Count;
                List<Vector2f> list = new List<Vector2f>(nElements);
                float[] arr = new float[nElements * 2];
                mBuffer.GetVertex(0, 0, nElements, null, null, null, arr);
                for (int ii = 0; ii < nElements; ii++)
                {
                    int offset = ii * 2;
                    Vector2f coord = new Vector2f(arr[offset], arr[offset + 1]);
                    list.Add(coord);
                }
                return list;
            }
            set
            {
                if (value == null || value.Count == 0)
                {
                    GetInternalBuffer().mTextureCoordinates = null;
                    return;
                }

                float[] arr = new float[value.Count * 2];
                int index = 0;
                for (int ii = 0; ii < value.Count; ii++)
                {
                    Vector2f coord = value[ii];
                    arr[index++] = coord.x;
                    arr[index++] = coord.y;
                }

                GetInternalBuffer().mTextureCoordinates = arr;
            }
        }

        /// <summary>
        /// Accesses vertex texture coordinates as a floating-point array of
        /// 2x the texcoord count.
        /// </summary>
        /// 
        /// <value>Array of floats.</value>
        /// 
        /// <remarks>
        /// There are two texture coordinates per edge coedge in
        /// the payload.  This property is more efficient that TextureCoordinates.
        /// </remarks>
        /// 
        public float[] TextureCoordinatesArray
        {
            get
            {
                float[] retVal = null;
                if (mBuffer.HasTextureCoordinates)
                {
                    VertexBuffer vBuffer = mBuffer as VertexBuffer;
                    if (vBuffer == null)
                    {
                        retVal = new float[Count * 2];
                        mBuffer.GetVertex(0, 0, Count, null, null, null, retVal);
                    }
                    else
                    {
                        retVal = vBuffer.mTextureCoordinates;
                    }
                }
                return retVal;
            }
            set
            {
                GetInternalBuffer().mTextureCoordinates = value;
            }
        }

        /// <summary>
        /// Indicates if the payload has texture coordinates.
        /// </summary>
        /// 
        /// <value>true, if the payload has texture coordinates.</value>
        /// 
        public bool HasTextureCoordinates
        {
            get { return mBuffer.HasTextureCoordinates; }
        }

        /// <summary>
        /// Accesses vertex colors as a collection of color values.
        /// </summary>
        /// 
        /// <value>List of colors.</value>
        /// 
        /// <remarks>
        /// There are two face colors per edge coedge in the payload.
        /// </remarks>
        /// 
        public List<Color> FaceVertexColors
        {
            get
            {
                if (false == HasColors) return null;

                int nElements = Count;
                List<Color> list = new List<Color>(nElements);
                Color[] arr = new Color[nElements];
                mBuffer.GetVertex(0, 0, Count, null, arr, null, null);
                for (int ii = 0; ii < nElements; ii++)
                {
                    int offset = ii;
                    Color color = arr[offset];
                    list.Add(color);
                }
                return list;
            }
            set
            {
                if (value == null || value.Count == 0)
                {
                    GetInternalBuffer().mFaceVertexColor = null;
                    return;
                }

                Color[] arr = new Color[value.Count];
                int index = 0;
                for (int ii = 0; ii < value.Count; ii++)
                {
                    Color color = value[ii];
                    arr[index++] = color;
                }

                GetInternalBuffer().mFaceVertexColor = arr;
            }
        }

        /// <summary>
        /// Accesses vertex colors as an array of values.
        /// </summary>
        /// 
        /// <value>Array of colors.</value>
        /// 
        /// <remarks>
        /// There are two face colors per edge coedge in the payload.
        /// This property is more efficient that FaceVertexColors.
        /// </remarks>
        /// 
        public Color[] FaceVertexColorsArray
        {
            get
            {
                Color[] retVal = null;
                if (mBuffer.HasColors)
                {
                    VertexBuffer vBuffer = mBuffer as VertexBuffer;
                    if (vBuffer == null)
                    {
                        retVal = new Color[Count];
                        mBuffer.GetVertex(0, 0, Count, null, retVal, null, null);
                    }
                    else
                    {
                        retVal = vBuffer.mFaceVertexColor;
                    }
                }
                return retVal;
            }
            set
            {
                GetInternalBuffer().mFaceVertexColor = value;
            }
        }

        /// <summary>
        /// Indicates if the payload has face colors.
        /// </summary>
        /// 
        /// <value>true, if the payload has face colors.</value>
        /// 
        public bool HasColors
        {
            get { return mBuffer.HasColors; }
        }

        /// <summary>
        /// Gets the number of payload user objects in the list
        /// </summary>
        /// <value>number of users</value>
        internal long Uses
        {
            get { return mPayloadParticipants.Count; }
        }

        internal List<IndexRange> InvalidatedIndices
        {
            get { return mInvalidatedIndices; }
        }

        internal LinkedList<PayloadParticipant> Participants
        {
            get { return mPayloadParticipants; }
        }

        /// <summary>
        /// Gets the provider information for the provider which created this payload.
        /// </summary>
        /// 
        /// <value>Provider information.</value>
        /// 
        public ProviderInformation ProviderInformation
        {
            get { return mProviderInformation; }
            set { mProviderInformation = value; }
        }

        /// <summary>
        /// Saves persistent information.
        /// </summary>
        /// <param name="context">The storage context.</param>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveHandle<Body>("Body", mBody);
            // The field names and their order here match the version 2 branch of Load. Adding or
            // reordering fields needs a new version case there.
            context.CurrentStream.SaveFloatArray("Coordinates", GetInternalBuffer().mCoordinates);

            // Normals are saved encoded as integers.

            int[] encodedNormals = null;
            float[] normals = GetInternalBuffer().mNormals;

            if (normals != null)
            {
                // One integer per normal, so the float array length must be a multiple of 3.
                // Example: 30 floats become 10 encoded values.
                int normalsCount = normals.Length / 3;
                encodedNormals = new int[normalsCount];
                NormalEncoder.Encode(normals, encodedNormals);
            }

            context.CurrentStream.SaveInt32Array("Normals", encodedNormals);
            context.CurrentStream.SaveFloatArray("TextureCoordinates", GetInternalBuffer().mTextureCoordinates);
            context.CurrentStream.SaveLinkedList<PayloadParticipant>("PayloadParticipants", mPayloadParticipants);
            context.CurrentStream.SaveColorArray("FaceVertexColors", GetInternalBuffer().mFaceVertexColor);
        }

        /// <summary>
        /// Loads persistent information.
        /// </summary>
        /// <param name="context">The storage context.</param>
        public override void Load(IStorageContext context)
        {
            // Storage versions: 0 stores normals as floats, 1 stores them as encoded integers (one
            // per normal), and 2 also stores face colours. Any other version loads nothing.
            ulong version = context.CurrentObject.StorageObjectVersion;
            switch (version)
            {
                case 0:
                    {
                        VertexBuffer vBuffer = GetInternalBuffer();

                        context.CurrentStream.LoadHandle<Body>("Body", out mBody);
                        context.CurrentStream.LoadFloatArray("Coordinates", out vBuffer.mCoordinates);
                        context.CurrentStream.LoadFloatArray("Normals", out vBuffer.mNormals);
                        context.CurrentStream.LoadFloatArray("TextureCoordinates", out vBuffer.mTextureCoordinates);
                        context.CurrentStream.LoadLinkedList<PayloadParticipant>
                                                                    ("PayloadParticipants", out mPayloadParticipants);
                    }
                    break;

                case 1:
                    {
                        VertexBuffer vBuffer = GetInternalBuffer();

                        context.CurrentStream.LoadHandle<Body>("Body", out mBody);
                        context.CurrentStream.LoadFloatArray("Coordinates", out vBuffer.mCoordinates);

                        int[] normals = null;
                        context.CurrentStream.LoadInt32Array("Normals", out normals);

                        if (normals != null)
                        {
                            // Each encoded integer expands to one 3-float normal. Example: 5
                            // encoded values become a 15-float array.
                            vBuffer.mNormals = new float[normals.Length * 3];
                            NormalEncoder.Decode(normals, vBuffer.mNormals);
                        }
                        else
                        {
                            vBuffer.mNormals = null;
                        }
                        context.CurrentStream.LoadFloatArray("TextureCoordinates", out vBuffer.mTextureCoordinates);
                        context.CurrentStream.LoadLinkedList<PayloadParticipant>
                                                        ("PayloadParticipants", out mPayloadParticipants);
                    }
                    break;

                case 2:
                    {
                        VertexBuffer vBuffer = GetInternalBuffer();

                        context.CurrentStream.LoadHandle<Body>("Body", out mBody);
                        context.CurrentStream.LoadFloatArray("Coordinates", out vBuffer.mCoordinates);

                        int[] normals = null;
                        context.CurrentStream.LoadInt32Array("Normals", out normals);

                        if (normals != null)
                        {
                            vBuffer.mNormals = new float[normals.Length * 3];
                            NormalEncoder.Decode(normals, vBuffer.mNormals);
                        }
                        else
                        {
                            vBuffer.mNormals = null;
                        }

                        context.CurrentStream.LoadFloatArray("TextureCoordinates", out vBuffer.mTextureCoordinates);

                        context.CurrentStream.LoadLinkedList<PayloadParticipant>
                                                        ("PayloadParticipants", out mPayloadParticipants);

                        context.CurrentStream.LoadColorArray("FaceVertexColors", out vBuffer.mFaceVertexColor);
                    }
                    break;
            }
        }

        #endregion

        #region Cache container contents

        // The payload only caches the vertex buffer and provides cache invalidation for it.

        RenderCacheContainerCapabilities IRenderCacheContainer.CacheCapabilities
        {
            get { return RenderCacheContainerCapabilities.VERTEX_BUFFER_CACHING; }
        }

        public IRenderCacheContainer GetCacheContainer(
            RenderCacheContainerCapabilities cacheCapabilities)
        {
            // Returns this container only if it supports at least one of the requested
            // capabilities, and this payload offers only vertex buffer caching.
            if ((((IRenderCacheContainer)this).CacheCapabilities & cacheCapabilities) == 0) return null;
            return this;
        }

        IRenderCacheForVertexBuffer IRenderCacheContainer.GetFrontVertexBufferCache()
        {
            return mRenderCacheForFrontVertexBuffer;
        }

        /// <summary>
        /// Setting the same cache again does nothing. Otherwise the old cache is disposed before it
        /// is replaced. Listeners hear about it only when the cache is cleared (set to null), not
        /// when a new cache is installed.
        /// </summary>
        void IRenderCacheContainer.SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache)
        {
            if (mRenderCacheForFrontVertexBuffer == cache) return;

            if (mRenderCacheForFrontVertexBuffer != null)
            {
                mRenderCacheForFrontVertexBuffer.Dispose();
                mRenderCacheForFrontVertexBuffer = null;
            }
            mRenderCacheForFrontVertexBuffer = cache;

            if (mRenderCacheDirtyEvent != null && cache == null)
                mRenderCacheDirtyEvent(this, RenderCacheDirtyFlags.DIRTY_RENDERCACHE);
        }

        public virtual IRenderCacheForVertexBuffer GetDecalVertexBufferCache(int index) { return null; }
        public virtual void AddDecalVertexBufferCache(IRenderCacheForVertexBuffer cache) { }

        IRenderCacheForIndexBuffer IRenderCacheContainer.GetIndexBufferCache() { return null; }
        void IRenderCacheContainer.SetIndexBufferCache(IRenderCacheForIndexBuffer cache) { }

        IRenderCacheForTexture IRenderCacheContainer.GetTextureCache() { return null; }
        void IRenderCacheContainer.SetTextureCache(IRenderCacheForTexture cache) { }

        IRenderCacheForGeometryDef IRenderCacheContainer.GetGeometryCache() { return null; }
        void IRenderCacheContainer.SetGeometryCache(IRenderCacheForGeometryDef cache) { }

        public IRenderCacheForProtein GetProteinCache() { return null; }
        public void SetProteinCache(IRenderCacheForProtein cache) { }

        /// <summary>
        /// Does nothing when no cache is held, so listeners are told once per cache that is
        /// actually dropped.
        /// </summary>
        void IRenderCacheContainer.InvalidateCache()
        {
            if (mRenderCacheForFrontVertexBuffer == null) return;

            mRenderCacheForFrontVertexBuffer.Dispose();
            mRenderCacheForFrontVertexBuffer = null;

            if (mRenderCacheDirtyEvent != null)
                mRenderCacheDirtyEvent(this, RenderCacheDirtyFlags.DIRTY_RENDERCACHE);
        }

        private event RenderCacheDirtyEventHandler
        mRenderCacheDirtyEvent;
        event RenderCacheDirtyEventHandler IRenderCacheContainer.OnCacheDirty
        {
            add { mRenderCacheDirtyEvent += value; }
            remove { mRenderCacheDirtyEvent -= value; }
        }
        #endregion Cache container contents

        #region cloning
        public void PrepareForCloning(ClonePreparationContext context)
        {

        }

        /// <summary>
        /// Fixes up references in the provider information and the participant list after a paste.
        /// </summary>
        public void PostPasteFixup(PasteContainerContext context)
        {
            context.PostPasteFixup(mProviderInformation);
            context.PostPasteFixup((ICollection<PayloadParticipant>)mPayloadParticipants);
        }
        #endregion cloning

        /// <summary>
        /// Store that keeps each vertex stream as a plain managed array. Positions and normals take
        /// 3 floats per vertex, texture coordinates take 2, and colours take 1 Color. A stream is
        /// present exactly when its array is non-null.
        /// </summary>
        private class VertexBuffer : IVertexBufferData
        {
            #region Datamembers

            public float[] mCoordinates;
            public float[] mNormals;
            public float[] mTextureCoordinates;
            public Color[] mFaceVertexColor;

            #endregion Datamembers
            public bool HasPositions
            {
                get { return mCoordinates != null; }
            }

            public int PositionCount
            {
                get
                {
                    // The vertex count comes from the first stream that is present, in the order
                    // positions, normals, texture coordinates. Colours alone give 0. Example: with
                    // no positions and 30 normal floats, the count is 10.
                    if (HasPositions) return mCoordinates.Length / 3;
                    else if (HasNormals) return mNormals.Length / 3;
                    else if (HasTextureCoordinates) return mTextureCoordinates.Length / 2;

                    return 0;
                }
            }

            public bool HasColors
            {
                get { return mFaceVertexColor != null; }
            }

            public bool HasNormals
            {
                get { return mNormals != null; }
            }

            public bool HasTextureCoordinates
            {
                get { return mTextureCoordinates != null; }
            }

            public void GetVertex(int src, int dst, int len, float[] arrPositions,
                                                        Color[] arrColors, float[] arrNormals, float[] arrTexCoords)
            {
                if (HasPositions && arrPositions != null)
                {
                    Array.Copy(mCoordinates, src * 3, arrPositions, dst * 3, len * 3);
                }
                if (HasNormals && arrNormals != null)
                {
                    Array.Copy(mNormals, src * 3, arrNormals, dst * 3, len * 3);
                }
                if (HasTextureCoordinates && arrTexCoords != null)
                {
                    Array.Copy(mTextureCoordinates, src * 2, arrTexCoords, dst * 2, len * 2);
                }
                if (HasColors && arrColors != null)
                {
                    Array.Copy(mFaceVertexColor, src, arrColors, dst, len);
                }
            }

            public void CopyFrom(IVertexBufferData other)
            {
                // All streams are cleared first so that nothing from the previous contents
                // survives. A null source leaves an empty buffer with PositionCount 0.
                mNormals = null;
                mCoordinates = null;
                mTextureCoordinates = null;
                mFaceVertexColor = null;

                if (other == null) return;

                // Every stream is sized from other.PositionCount, so the source streams must all
                // describe the same number of vertices.
                if (other.HasPositions) mCoordinates = new float[other.PositionCount * 3];
                if (other.HasNormals) mNormals = new float[other.PositionCount * 3];
                if (other.HasTextureCoordinates) mTextureCoordinates = new float[other.PositionCount * 2];
                if (other.HasColors) mFaceVertexColor = new Color[other.PositionCount];

                // The count comes from this buffer's freshly sized arrays, not from other, so only
                // streams present in other are copied. Example: other has positions and normals
                // for 4 vertices, so 12 floats are copied for each and texture coordinates stay
                // null.
                other.GetVertex(0, 0, PositionCount, mCoordinates, mFaceVertexColor, mNormals, mTextureCoordinates);
            }

            /// <summary>
            /// A managed buffer is never tied to a renderer target. That makes VertexBufferFor
            /// always try to replace it with a renderer-created object.
            /// </summary>
            public bool IsFor(object targetKey)
            {
                return false;
            }

            public void MapVertexBuffer()
            {

            }

            public void UnMapVertexBuffer()
            {

            }
        };
    }
}
