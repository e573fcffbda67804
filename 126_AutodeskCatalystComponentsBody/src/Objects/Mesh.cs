/*
 * Models a renderable triangle mesh whose vertices live in a Payload and whose own int array
 * lists, three at a time, the payload vertices that form each triangle. Indices come in through
 * PayloadIndices, PayloadIndicesArray, the two strip converters or UpdatePayload, and every one of
 * these paths ends in the PayloadIndicesArray setter, which registers this mesh with the payload
 * and asks MeshGraphicsFactory to rebuild its indices. Material, opacity and protein material are
 * held as traits, and OnTraitChanged turns their changes into CoalescedMeshes notifications and
 * graphics updates. Save writes the newest field layout and Load reads six stored versions,
 * filling defaults for fields older versions lack. The explicit IBaseMesh and ITriangleMesh
 * members hand payload arrays and the index array to the renderer as a plain triangle list.
 */
namespace Autodesk.Catalyst.Components.Body.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Autodesk.Catalyst.Components.Body.Events;
    using Autodesk.Catalyst.Components.Body.Graphics;
    using Autodesk.Catalyst.Components.Body.PlugInImplementation;
    using Autodesk.Catalyst.Components.Body.Traits.MeshTraits;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Interfaces;
    using Autodesk.Catalyst.Components.Interfaces.Cloning;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Traits;
    using Autodesk.Catalyst.Components.Interfaces.Types;

    using JetBrains.Annotations;

    using MaterialTrait = Autodesk.Catalyst.Components.Body.Traits.MeshTraits.MaterialTrait;
    using OpacityTrait = Autodesk.Catalyst.Components.Body.Traits.MeshTraits.OpacityTrait;
    using ProteinMaterialTrait = Autodesk.Catalyst.Components.Body.Traits.MeshTraits.ProteinMaterialTrait;

    public class Mesh : Entity, ITriangleMesh, ITraitOwner
    {
        protected Surface           mSurface;
        /// <summary>
        /// Triangle-list indices into the payload's vertices; null means the mesh has no triangles,
        /// and the PayloadIndices setter also turns an empty list into null.
        /// </summary>
        protected int[]             mPayloadIndices;
        protected MaterialTrait     mMaterial;
        protected ProteinMaterialTrait      mProteinMaterial;
        protected OpacityTrait      mOpacity;
        protected bool              mTwoSided;
        protected bool              mVisible = true;
        [NotNull]
        protected StorageObjectHandle<TextureMaps> mTextureMaps;

        /// <summary>
        /// Built in the constructor, rebuilt by Load for versions 0 and 1, and otherwise created
        /// lazily by ITraitOwner.Traits.
        /// </summary>
        private TraitDictionary mTraits;
        /// <summary>
        /// Persisted as a ushort, so its values must fit in 16 bits to survive Save and Load.
        /// </summary>
        protected MaterialResolution mMaterialResolution;

        public Mesh(Payload payload)
            : base(payload)
        {
            // Created before the traits below, so the dictionary already exists when
            // ITraitOwner.Traits is first read and that getter does not add the traits itself.
            mTraits = new TraitDictionary(this);

            mSurface = null;
            mPayloadIndices = null;

            // Opacity starts fully opaque at 1.0.
            mOpacity = new OpacityTrait(this, 1.0f);
            mMaterial = new MaterialTrait(this, null);
            mTextureMaps = new TextureMaps(this);

            // When protein materials are disabled the trait stays null; the ProteinMaterial getter
            // then returns null, and Save and Load skip the field.
            if (!ProteinMaterial.Disabled)
            {
                mProteinMaterial = new ProteinMaterialTrait(this, null);
            }
        }

        /// <summary>
        /// Takes the surface and copies the list into a fresh array through the PayloadIndices
        /// setter, which also registers use with the payload and dirties the graphics cache.
        /// </summary>
        public Mesh([NotNull]Payload payload, [NotNull]List<int> payloadIndices, [NotNull]Surface surface)
            : this(payload)
        {
            mSurface = surface;
            PayloadIndices = payloadIndices;
        }

        /// <summary>
        /// Unlike the list overload, this stores the caller's array itself, so later changes the
        /// caller makes to that array show up in the mesh.
        /// </summary>
        public Mesh([NotNull]Payload payload, [NotNull]int[] payloadIndices, [NotNull]Surface surface)
            : this(payload)
        {
            mSurface = surface;
            PayloadIndicesArray = payloadIndices;
        }

        /// <summary>
        /// Used when the object is activated from storage: no traits, surface or indices are set
        /// here, only the mVisible initializer, and Load is expected to fill the rest.
        /// </summary>
        public Mesh(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Orders two index ranges by FirstIndex, returning a negative, zero or positive value, so
        /// it fits a Comparison delegate for ascending sorts.
        /// </summary>
        internal int LowestFirst(IndexRange left, IndexRange right)
        {
            return left.FirstIndex.CompareTo(right.FirstIndex);
        }

        /// <summary>
        /// Moves every stored index by offset, as when the payload's vertices shift position; for
        /// example indices 0,1,2 with offset 5 become 5,6,7.
        /// </summary>
        public override void ShiftIndices(int offset)
        {
            // A zero offset or missing indices return early, and these early returns also skip
            // base.ShiftIndices.
            if (offset == 0)
            {
                return;
            }

            if (mPayloadIndices == null)
            {
                return;
            }

            // Edits the array in place rather than through the PayloadIndicesArray setter, so no
            // UpdateUse call or graphics dirty request is made here.
            for (var i = 0; i < mPayloadIndices.Length; i++)
            {
                mPayloadIndices[i] += offset;
            }

            base.ShiftIndices(offset);
        }

        [NotNull]
        public override List<int> PayloadIndices
        {
            get
            {
                // Returns a new list on each read, so changing the returned list leaves the mesh's
                // indices untouched; null indices give null.
                var array = PayloadIndicesArray;
                if (array == null)
                {
                    return null;
                }

                var count = array.Length;
                var retval = new List<int>(array.Length);

                for (var i = 0; i < count; i++)
                {
                    retval.Add(array[i]);
                }

                return retval;
            }
            set
            {
                int[] array = null;
                // Null and empty lists both end up as a null array, so HasIndices reads false and
                // PrimitiveCount reads 0 afterwards.
                if (value != null && value.Count > 0)
                {
                    array = new int[value.Count];
                    for (var i = 0; i < value.Count; i++)
                    {
                        array[i] = value[i];
                    }
                }

                PayloadIndicesArray = array;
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
                // Keeps the given array reference without copying it.
                mPayloadIndices = value;

                // Registers this mesh's index use with the payload and then dirties the mesh
                // graphics cache with RebuildIndices; each index change, including the one made by
                // the list setter, goes through here.
                Payload.UpdateUse(this);

                var pathedObject = new TypedPathedObject<IDisplayNode,IDisplayNode>(this);
                var request = new DisplayNodeGraphicsFactoryDirtyCachesRequest(pathedObject, DisplayNodeGraphicsFactoryDirtyCachesRequest.CacheTypes.RebuildIndices);
                MeshGraphicsFactory.Instance.Dirty(request);
            }
        }

        [NotNull]
        public Surface Surface
        {
            get
            {
                return mSurface;
            }
            set
            {
                mSurface = value;
            }
        }

        [NotNull]
        public Material Material
        {
            get
            {
                return mMaterial.ActiveValue;
            }
            set
            {
                // Reads the current material through the trait's conversion to Material so it can
                // be compared and released.
                var oldMaterial = (Material)mMaterial;
                
                // Setting the same material again returns early, which keeps the reference count
                // from being raised or lowered for nothing.
                if (oldMaterial == value)
                {
                    return;
                }

                // The new material's reference is taken before the old one is released; null on
                // either side skips its call.
                if (value != null)
                {
                    value.AddRef();
                }

                if (oldMaterial != null)
                {
                    oldMaterial.RemoveRef();
                }

                // Writing ActiveValue on the trait is what produces the change callback handled in
                // OnTraitChanged.
                mMaterial.ActiveValue = value;
            }
        }

        public MaterialResolution MaterialResolution
        {
            get { return mMaterialResolution; }
            set { mMaterialResolution = value; }
        }

        [CanBeNull]
        public ProteinMaterial ProteinMaterial
        {
            get
            {
                // Null when protein materials were disabled at construction or load time and no
                // trait exists.
                if (mProteinMaterial == null)
                {
                    return null;
                }

                return mProteinMaterial.ActiveValue;
            }
            set { mProteinMaterial.ActiveValue = value; }
        }

        public float Opacity
        {
            get { return mOpacity.ActiveValue; }
            set { mOpacity.ActiveValue = value; }
        }

        public bool TwoSided
        {
            get
            {
                return mTwoSided;
            }
            set
            {
                mTwoSided = value;
            }
        }

        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        [NotNull]
        public TextureMaps TextureMaps
        {
            get
            {
                return mTextureMaps;
            }
            set
            {
                mTextureMaps = value;
            }
        }

        [NotNull]
        public MeshEvaluator Evaluator
        {
            get
            {
                // Builds a new evaluator on each access, so callers that need one repeatedly
                // should keep their own.
                MeshEvaluator retval = new MeshEvaluator(this);
                return retval;
            }
        }
        
        [NotNull]
        public BoundBlock3d GetOrthoBoundingBlock(Matrix3d localToBounds)
        {
            var retval = new BoundBlock3d();
            // Walks every coordinate in the payload, not only those this mesh's indices refer to,
            // so the box covers the whole payload; an empty payload gives a default BoundBlock3d.
            foreach (var v in Payload.Coordinates)
            {
                var localV = (Point3d)v;
                // Each point is moved into the bounds frame before extending, so the box is
                // axis-aligned in that frame rather than in local space.
                var boundsV = localToBounds * localV;
                retval.orthoExtend(boundsV);
            }

            return retval;
        }

        /// <summary>
        /// This method turns the strip array into a triangle array that HOOPS can render.
        /// </summary>
        /// <param name="payloadIndices"></param>
        public void ProcessHoopsIndices([NotNull]List<int> payloadIndices)
        {
            // Input is a run of records, each a length n followed by n vertex indices; output is a
            // flat triangle list.
            var outputIndices = new List<int>();

            for (var i = 0; i < payloadIndices.Count; i++)
            {
                // Example: input 4,10,11,12,13 gives 10,11,12 for the first three vertices and
                // then 10,12,13 for the fourth.
                var stripLength = payloadIndices[i];
                for (var stripVertexCount = 0; stripVertexCount < stripLength; stripVertexCount++)
                {
                    // Add the triangles, formed by including the previous two and the current vertex.
                    if (stripVertexCount < 3)
                    {
                        // For the first triangle, add the vertices 1 and 2 units away from the strip 
                        // index followed by the current vertex.
                        outputIndices.Add(payloadIndices[i + stripVertexCount + 1]);
                    }
                    else
                    {
                        // For the rest of the triangles, add the vertex at the strip index followed by
                        // the two previous vertices followed by the current vertex.
                        outputIndices.Add(payloadIndices[i + 1]);
                        outputIndices.Add(payloadIndices[i + stripVertexCount]);
                        outputIndices.Add(payloadIndices[i + stripVertexCount + 1]);
                    }
                }

                // Skips the n vertex entries; the for loop's own i++ then steps past the last one
                // to the next record's length.
                i += stripLength;
            }

            // Stored through the list setter, so an empty output clears the indices to null.
            PayloadIndices = outputIndices;
        }


        /// <summary>
        /// This method expands a list of JT Indices to an array of triangles.
        /// </summary>
        /// <param name="payloadIndices"></param>
        public void ProcessJTIndices([NotNull]List<int> payloadIndices)
        {
            // Each entry is a strip length, and the strip's vertices are taken to be consecutive
            // in the payload, starting right after the previous strip's last vertex.
            var outputIndices = new List<int>();
            var count = 0;
            foreach (var index in payloadIndices)
            {
                // A strip of n vertices gives n - 2 triangles, and lengths of 2 or less give none.
                for (var i = 0; i < index - 2; ++i)
                {
                    // Odd triangles are written in reverse so all triangles in the strip keep one
                    // winding; for example a length of 4 gives 0,1,2 and then 3,2,1.
                    if (i % 2 == 0)
                    {
                        outputIndices.Add(count + i);
                        outputIndices.Add(count + i + 1);
                        outputIndices.Add(count + i + 2);
                    }
                    else
                    {
                        outputIndices.Add(count + i + 2);
                        outputIndices.Add(count + i + 1);
                        outputIndices.Add(count + i);
                    }
                }

                // Example: lengths 3 and 4 give 0,1,2 for the first strip and then 3,4,5 and 6,5,4
                // for the second.
                count += index;
            }

            PayloadIndices = outputIndices;
        }

        /// <summary>
        /// This method modifies the backing payload, and should be used instead of setting 
        /// mesh.Payload directly. This method also sets the mesh's indices array.
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="payloadIndices"></param>
        public void UpdatePayload([NotNull]Payload payload, [NotNull]int[] payloadIndices)
        {

            // Listeners get a Before event prior to any change, and then an After event built from
            // the same context with its Timing changed.
            var beforeEvent = new BodyEventEntityContext(this, EventContextTiming.Before);
            PlugIn.gBodyEvents.FireEntityUpdated(beforeEvent);
            
            // The payload is swapped first because the index setter calls Payload.UpdateUse, which
            // must see the new payload.
            UpdatePayload(payload);
            PayloadIndicesArray = payloadIndices;
            // The coalesced meshes of the new payload's body are told about the change only after
            // both payload and indices are in place.
            this.Payload.Body.CoalescedMeshes.EntityPayloadUpdated(this);

            var afterEvent = beforeEvent;
            afterEvent.Timing = EventContextTiming.After;
            PlugIn.gBodyEvents.FireEntityUpdated(afterEvent);

            // A GraphicsElement update is sent last, once listeners and the coalesced meshes have
            // caught up with the new data.
            var pathedObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            var updateRequest = new DisplayNodeGraphicsFactoryUpdateRequest(pathedObject, UpdateFlags.GraphicsElement);
            pathedObject.Object.GraphicsFactory.Update(updateRequest);
        }

        /// <summary>
        /// This method modifies the backing payload, and should be used instead of setting 
        /// mesh.Payload directly. This method also sets the mesh's indices array.
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="payloadIndices"></param>
        public void UpdatePayload([NotNull]Payload payload, [NotNull]List<int> payloadIndices)
        {

            // Same sequence as the array overload, except the list is copied into a new array and
            // an empty list clears the indices.
            var beforeEvent = new BodyEventEntityContext(this, EventContextTiming.Before);
            PlugIn.gBodyEvents.FireEntityUpdated(beforeEvent);
            
            UpdatePayload(payload);
            PayloadIndices = payloadIndices;
            this.Payload.Body.CoalescedMeshes.EntityPayloadUpdated(this);

            var afterEvent = beforeEvent;
            afterEvent.Timing = EventContextTiming.After;
            PlugIn.gBodyEvents.FireEntityUpdated(afterEvent);

            var pathedObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            var updateRequest = new DisplayNodeGraphicsFactoryUpdateRequest(pathedObject, UpdateFlags.GraphicsElement);
            pathedObject.Object.GraphicsFactory.Update(updateRequest);
        }

        public override void Save(IStorageContext context)
        {
            // Base entity data is written inside its own "Entity" scope, which Load opens with the
            // same name before calling base.Load.
            context.CurrentStream.PushBase("Entity");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveEntity3d("Surface", mSurface);
            // Field order here matches what Load reads for version 5, and the two must change
            // together.
            context.CurrentStream.SaveTrait<MaterialTrait>("Material", mMaterial);

            context.CurrentStream.SaveInt32Array("PayloadIndices", mPayloadIndices);
            context.CurrentStream.SaveTrait<OpacityTrait>("Opacity", mOpacity);
            context.CurrentStream.SaveBoolean("TwoSided", mTwoSided);
            
            // Whether the field is written depends on the Disabled flag at save time, and Load
            // reads it only if the flag is off at load time too.
            if (!ProteinMaterial.Disabled)
            {
                context.CurrentStream.SaveTrait("ProteinMaterial", mProteinMaterial);
            }

            context.CurrentStream.SaveBoolean("Visible", mVisible);
            context.CurrentStream.SaveHandle("TextureMaps", mTextureMaps);
            // The enum is narrowed to ushort; Load version 5 casts the value back.
            context.CurrentStream.SaveUInt16("MaterialResolution", (ushort)mMaterialResolution);
        }

        public override void Load(IStorageContext context)
        {
            var version = context.CurrentObject.StorageObjectVersion;

            // Each version reads the fields that existed for it and fills the later ones with
            // defaults; an unknown version matches no case and reads nothing.
            switch (version)
            {
                case 0:
                    {
                        context.CurrentStream.PushBase("Entity");
                        base.Load(context);
                        context.CurrentStream.PopBase();
                        Entity3d entity;
                        context.CurrentStream.LoadEntity3d("Surface", out entity);
                        mSurface = entity as Surface;
                        context.CurrentStream.LoadTrait("Material", out mMaterial);
                        context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);
                        context.CurrentStream.LoadTrait("Opacity", out mOpacity);
                        context.CurrentStream.LoadBoolean("TwoSided", out mTwoSided);

                        // Only version 0 adds a reference to the loaded material; this matches the
                        // AddRef done by the Material setter.
                        var material = mMaterial.ActiveValue;
                        if (material != null)
                        {
                            material.AddRef();
                        }

                        // Versions 0 and 1 stored no protein material, so when the feature is on a
                        // fresh empty trait and a new trait dictionary are created.
                        if (!ProteinMaterial.Disabled)
                        {
                            mTraits = new TraitDictionary(this);
                            mProteinMaterial = new ProteinMaterialTrait(this, null);
                        }

                        // Versions 0 to 2 stored no visibility flag, so meshes load as visible.
                        mVisible = true;
                        // Versions 0 to 3 stored no texture maps, so an empty set is created for
                        // this mesh.
                        mTextureMaps = new TextureMaps(this);
                    }

                    break;

                case 1:
                    {
                        context.CurrentStream.PushBase("Entity");
                        base.Load(context);
                        context.CurrentStream.PopBase();
                        Entity3d entity;
                        context.CurrentStream.LoadEntity3d("Surface", out entity);
                        mSurface = entity as Surface;
                        context.CurrentStream.LoadTrait("Material", out mMaterial);
                        context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);
                        context.CurrentStream.LoadTrait("Opacity", out mOpacity);
                        context.CurrentStream.LoadBoolean("TwoSided", out mTwoSided);
                        
                        if (!ProteinMaterial.Disabled)
                        {
                            mTraits = new TraitDictionary(this);
                            mProteinMaterial = new ProteinMaterialTrait(this, null);
                        }

                        mVisible = true;
                        mTextureMaps = new TextureMaps(this);
                    }
                    break;

                case 2:
                    {
                        context.CurrentStream.PushBase("Entity");
                        base.Load(context);
                        context.CurrentStream.PopBase();
                        Entity3d entity;
                        context.CurrentStream.LoadEntity3d("Surface", out entity);
                        mSurface = entity as Surface;
                        context.CurrentStream.LoadTrait("Material", out mMaterial);
                        context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);
                        context.CurrentStream.LoadTrait("Opacity", out mOpacity);
                        context.CurrentStream.LoadBoolean("TwoSided", out mTwoSided);
                        if (!ProteinMaterial.Disabled)
                        {
                            context.CurrentStream.LoadTrait("ProteinMaterial", out mProteinMaterial);
                        }

                        mVisible = true;

                        mTextureMaps = new TextureMaps(this);
                    }
                    break;

                case 3:
                    {
                        context.CurrentStream.PushBase("Entity");
                        base.Load(context);
                        context.CurrentStream.PopBase();
                        Entity3d entity;
                        context.CurrentStream.LoadEntity3d("Surface", out entity);
                        mSurface = entity as Surface;
                        context.CurrentStream.LoadTrait("Material", out mMaterial);
                        context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);
                        context.CurrentStream.LoadTrait("Opacity", out mOpacity);
                        context.CurrentStream.LoadBoolean("TwoSided", out mTwoSided);
                        if (!ProteinMaterial.Disabled)
                        {
                            context.CurrentStream.LoadTrait("ProteinMaterial", out mProteinMaterial);
                        }

                        // Version 3 adds the stored visibility flag.
                        context.CurrentStream.LoadBoolean("Visible", out mVisible);

                        mTextureMaps = new TextureMaps(this);
                    }
                    break;

                case 4:
                    {
                        context.CurrentStream.PushBase("Entity");
                        base.Load(context);
                        context.CurrentStream.PopBase();
                        Entity3d entity;
                        context.CurrentStream.LoadEntity3d("Surface", out entity);
                        mSurface = entity as Surface;
                        context.CurrentStream.LoadTrait("Material", out mMaterial);
                        context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);
                        context.CurrentStream.LoadTrait("Opacity", out mOpacity);
                        context.CurrentStream.LoadBoolean("TwoSided", out mTwoSided);
                        if (!ProteinMaterial.Disabled)
                        {
                            context.CurrentStream.LoadTrait("ProteinMaterial", out mProteinMaterial);
                        }

                        context.CurrentStream.LoadBoolean("Visible", out mVisible);
                        // Version 4 adds the texture maps handle.
                        context.CurrentStream.LoadHandle("TextureMaps", out mTextureMaps);
                    }
                    break;

                case 5:
                    {
                        context.CurrentStream.PushBase("Entity");
                        base.Load(context);
                        context.CurrentStream.PopBase();
                        Entity3d entity;
                        context.CurrentStream.LoadEntity3d("Surface", out entity);
                        mSurface = entity as Surface;
                        context.CurrentStream.LoadTrait("Material", out mMaterial);
                        context.CurrentStream.LoadInt32Array("PayloadIndices", out mPayloadIndices);
                        context.CurrentStream.LoadTrait("Opacity", out mOpacity);
                        context.CurrentStream.LoadBoolean("TwoSided", out mTwoSided);
                        if (!ProteinMaterial.Disabled)
                        {
                            context.CurrentStream.LoadTrait("ProteinMaterial", out mProteinMaterial);
                        }

                        context.CurrentStream.LoadBoolean("Visible", out mVisible);
                        context.CurrentStream.LoadHandle("TextureMaps", out mTextureMaps);
                        ushort resolution;
                        // Version 5, the layout Save writes, adds the material resolution.
                        context.CurrentStream.LoadUInt16("MaterialResolution", out resolution);
                        mMaterialResolution = (MaterialResolution)resolution;
                    }
                    break;
                default:
                    break;
            }
        }

        public override IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get
            {
                // All meshes share the one MeshGraphicsFactory instance.
                return MeshGraphicsFactory.Instance;
            }
        }

        [NotNull]
        private static float[] sFloatBuffer = new float[3];

        bool IBaseMesh.HasPositions
        {
            get
            {
                return this.Payload.HasCoordinates;
            }
        }

        int IBaseMesh.PositionCount
        {
            get
            {
                // Counts the payload's vertices, which can be more than the vertices this mesh's
                // indices use.
                return this.Payload.Count;
            }
        }

        float[] IBaseMesh.Positions
        {
            get
            {
                return this.Payload.CoordinatesArray;
            }
        }

        bool IBaseMesh.HasColors
        {
            get
            {
                return this.Payload.HasColors;
            }
        }

        bool IBaseMesh.IsTransparent
        {
            get
            {
                // Always false, whatever the Opacity trait holds.
                return false;
            }
        }

        Color[] IBaseMesh.Colors
        {
            get
            {
                return this.Payload.FaceVertexColorsArray;
            }
        }
        
        bool IBaseMesh.HasNormals
        {
            get
            {
                return this.Payload.HasNormals;
            }
        }

        float[] IBaseMesh.Normals
        {
            get
            {
                return this.Payload.NormalsArray;
            }
        }

        bool IBaseMesh.HasTextureCoordinates
        {
            get
            {
                return this.Payload.HasTextureCoordinates;
            }
        }

        float[] IBaseMesh.TextureCoordinates
        {
            get
            {
                return this.Payload.TextureCoordinatesArray;
            }
        }

        bool IBaseMesh.HasIndices
        {
            get
            {
                var indices = PayloadIndicesArray;
                // False both for null and for an empty array.
                return indices != null && indices.Length > 0;
            }
        }
        
        [CanBeNull]
        int[] IBaseMesh.Indices
        {
            get
            {
                int[] indices = PayloadIndicesArray;
                return indices;
            }
        }

        int IBaseMesh.PrimitiveCount
        {
            get
            {
                int[] indices = PayloadIndicesArray;
                if (indices == null)
                {
                    return 0;
                }

                // Integer division drops any leftover indices, so 7 indices count as 2 triangles.
                return indices.Length/3;
            }
        }

        /// <summary>
        /// The argument is a position in the index array, not a payload vertex number; it is mapped
        /// through the indices first, so index 4 of 10,11,12,10,12,13 reads payload vertex 12.
        /// </summary>
        Point3f IBaseMesh.GetVertex(int index)
        {
            var indices = PayloadIndicesArray;
            var vertex = indices[index];
            
            Payload.GetVertex(vertex, 0, 1, sFloatBuffer, null, null, null);
            
            return new Point3f(sFloatBuffer[0], sFloatBuffer[1], sFloatBuffer[2]);
        }

        Vector3f IBaseMesh.GetVertexNormal(int index)
        {
            var indices = PayloadIndicesArray;
            var vertex = indices[index];
            
            // The buffer is passed in the fourth slot instead of the first, so the call fills it
            // with the normal rather than the position.
            Payload.GetVertex(vertex, 0, 1, null, null, sFloatBuffer, null);

            return new Vector3f(sFloatBuffer[0], sFloatBuffer[1], sFloatBuffer[2]);
        }
        
        void IBaseMesh.GetVertex(int src, int dst, float[] arrPositions, Color[] arrColors, float[] arrNormals, float[] arrTexCoords)
        {
        }

        TriangleFormat ITriangleMesh.Format
        {
            get
            {
                // Always a plain triangle list, which is the form the strip converters produce.
                return TriangleFormat.kTriangleList;
            }
        }

        bool ITriangleMesh.TwoSided
        {
            get
            {
                return mTwoSided;
            }
        }
        
        bool ITriangleMesh.FlipWinding
        {
            get
            {
                // Winding is never flipped here; the JT converter alternates strip triangles
                // itself.
                return false;
            }
        }

        int IBaseMesh.DecalTextureCoordinatesSetCount
        {
            get
            {
                return TextureMaps.Count;
            }
        }

 
        float[] IBaseMesh.GetDecalTextureCoordinateByIndex(int index)
        {
            // Returns null for any index at or past the texture map count.
            if (index >= TextureMaps.Count)
            {
                return null;
            }

            var tmaps = new List<TextureMap>(TextureMaps);
            // Works on a copy of the payload's texture coordinates so the payload itself is left
            // unchanged.
            var tcoords = new float[Payload.TextureCoordinatesArray.Length];
            Payload.TextureCoordinatesArray.CopyTo(tcoords, 0);
            int current;
            int lastIndexRange;
            var ir = PayloadIndicesRange;
            current = ir.FirstIndex;
            lastIndexRange = 0;
            // Pairs for payload vertices FirstIndex through LastIndex are overwritten with the
            // chosen map's pairs, counting from 0; for example FirstIndex 10 puts map pair 0 into
            // slots 20 and 21.
            while (current <= PayloadIndicesRange.LastIndex)
            {
                tcoords[2 * current] = tmaps[index].Coordinates[2 * lastIndexRange]; 
                tcoords[2 * current + 1] = tmaps[index].Coordinates[2 * lastIndexRange + 1]; 
                current++;
                lastIndexRange++;
            }

            return tcoords;
        }

        IVertexBufferData IBaseMesh.VertexBufferFor(object targetKey)
        {
            return Payload.VertexBufferFor(targetKey);
        }

        void IBaseMesh.MapVertexBuffer()
        {
            // A missing payload makes mapping and unmapping no-ops.
            if (Payload == null)
            {
                return;
            }

            Payload.MapVertexBuffer();
        }

        void IBaseMesh.UnMapVertexBuffer()
        {
            if (Payload == null)
            {
                return;
            }

            Payload.UnMapVertexBuffer();
        }

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
        }

        void ITraitOwner.OnTraitChanged(TraitChangedContext context)
        {
            // Only After notifications are acted on, so each change produces one update.
            if (context.Timing != ValueChangedTiming.After)
            {
                return;
            }

            var flags = UpdateFlags.None;
            
            var type = context.Trait.Type;
            // Material and opacity changes need a body-level redraw, and the coalesced meshes are
            // told as well, when the payload, body and coalesced meshes all exist.
            if ((mMaterial != null && type == mMaterial.Type) || type == mOpacity.Type)
            {
                flags |= UpdateFlags.ElementBody;
                
                if (Payload != null && Payload.Body != null && Payload.Body.CoalescedMeshes != null)
                {
                    Payload.Body.CoalescedMeshes.EntityMaterialUpdated(this);
                }
            }

            if (mProteinMaterial != null && type == mProteinMaterial.Type)
            {
                flags |= UpdateFlags.ElementBody;

                if (Payload != null && Payload.Body != null && Payload.Body.CoalescedMeshes != null)
                {
                    Payload.Body.CoalescedMeshes.EntityMaterialUpdated(this);
                }
            }

            // An update request is sent for every trait change, and one that matched none of the
            // cases above carries UpdateFlags.None.
            var pathedObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            var updateRequest = new DisplayNodeGraphicsFactoryUpdateRequest(pathedObject, flags);
            pathedObject.Object.GraphicsFactory.Update(updateRequest);
        }

        TraitSystem ITraitOwner.TraitSystem
        {
            get
            {
                return TraitSystem.GetTraitSystem(this);
            }
        }

        TraitDictionary ITraitOwner.Traits
        {
            get
            {
                // Fills the dictionary with the three traits only when it is being created here; a
                // dictionary made elsewhere is returned as it is.
                if (mTraits == null)
                {
                    mTraits = new TraitDictionary(this);
                    mTraits.Add(mOpacity);
                    mTraits.Add(mMaterial);
                    mTraits.Add(mProteinMaterial);
                }

                return mTraits;
            }
        }

        /// <summary>
        /// Prepare for cloning.
        /// </summary>
        /// <param name="context">the cloning context.</param>
        public override void PrepareForCloning(ClonePreparationContext context)
        {
            // Material and texture maps are prepared before the base entity.
            context.PrepareForCloning(mMaterial);
            context.PrepareForCloning(mTextureMaps);
            base.PrepareForCloning(context);
        }

        /// <summary>
        /// Do post-paste fix-ups.
        /// </summary>
        /// <param name="context">the paste context.</param>
        public override void PostPasteFixup(PasteContainerContext context)
        {
            // All four traits and the texture maps are fixed up before the base entity's own
            // fix-up runs.
            context.PostPasteFixup(mMaterial);
            context.PostPasteFixup(mOpacity);
            context.PostPasteFixup(mProteinMaterial);
            context.PostPasteFixup(mTextureMaps);
            base.PostPasteFixup(context);
        }
    }
}
