using System;
using System.Collections.Generic;
using System.Collections;

using Autodesk.Catalyst.Components.Body.Migrators;
using Autodesk.Catalyst.Components.Body.Traits.VisibilityTraits;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Traits;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Providers;
using Autodesk.Catalyst.Components.Interfaces.Cloning;

// There is a bit of a conceptual mismatch between the Body and the Siren concept of reflections.  In Siren, reflections
// are actually objects referencing their prototypes that may make changes to the prototype's actual data (for example,
// the way Shape knows about Surface and Sweep.  In Body, the body concept is more self-contained so the functionality
// is turned around some, so for example Faces know about the Body they belong to.  This can be a little confusing in
// translating both sets of Ids.
namespace Autodesk.Catalyst.Components.Body.Objects
{
    public class Body : StorageObjectIdentified, IDisplayNode, ITraitOwner, IStorageObjectCloneable
    {
        private StorageObjectHandle<IStorageObject> mOwner;
        private StorageObjectHandle<Payloads> mPayloads;
        private StorageObjectHandle<Vertices> mVertices;
        private StorageObjectHandle<Meshes> mMeshes;
        private StorageObjectHandle<Lines> mLines;
        private StorageObjectHandle<CoalescedMeshes> mCoalescedMeshes;
        private StorageObjectHandle<CoalescedLineLists> mCoalescedLineLists;
        private StorageObjectHandle<IStorageObject> mGraphicsCache;
        private StorageObjectHandle<Material> mMaterial;
        private StorageObjectHandle<ProteinMaterial> mProteinMaterial;
        private ProteinMaterialResolution mProteinMaterialResolution;
        private StorageObjectHandle<IStorageObjectZombie> mProviderInformation;
        protected StorageObjectHandle<Faces> mFaces;
        protected StorageObjectHandle<Edges> mEdges;
        private uint mNextEntityId = 0x00000001;
        private List<StorageObjectHandle<Thread>> mThreads;
        private VisibilityTrait mVisible;
        private TraitDictionary mTraits;

        protected PhysicalProperty mPhysicalProp;

        // Global face/edge association dictionaries initially, although
        // more advanced management schemes are possible.

        // Use Handle in place of 'T' as the hash key (dictionary key) because Face and Edge
        // identity will not remain consistent over time.  Upon saving/reloading, Face for
        // example may create a new pointer, yet it retains identity relative to the containing
        // Body (called by BodyId).  Thus, a handle uniquely identifies an object relative to
        // some context and is constant over time for persistence.
        private Dictionary<StorageObjectHandle<Face>, FaceEdges> mFaceEdges;
        private Dictionary<StorageObjectHandle<Edge>, EdgeFaces> mEdgeFaces;

        public Body(Bodies bodies) : base(bodies._StorageProvider)
        {
            mOwner = new StorageObjectHandle<IStorageObject>(bodies.Owner);
            mPayloads = new Payloads(this);
            mFaces = new Faces(this);
            mEdges = new Edges(this);
            mVertices = new Vertices(this);
            mMeshes = new Meshes(this);
            mLines = new Lines(this);
            mCoalescedMeshes = new CoalescedMeshes(this);
            mCoalescedLineLists = new CoalescedLineLists(this);
        }

        public Body(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        /// <summary>
        /// Return interface to activation manager for this POD.
        /// </summary>
        public IStorageObject Owner
        {
            get { return mOwner.Target; }
            set
            {
                mOwner = new StorageObjectHandle<IStorageObject>(value);
            }
        }

        /// <summary>
        /// Access and modify collection of Payloads comprising this Body.
        /// </summary>
        public Payloads Payloads
        {
            get { return ((Payloads)mPayloads); }
        }

        /// <summary>
        /// Access and modify collection of Faces comprising this Body.
        /// </summary>
        public Faces Faces
        {
            get { return ((Faces)mFaces); }
        }

        /// <summary>
        /// Access and modify collection of Edges comprising this Body.
        /// </summary>
        public Edges Edges
        {
            get { return ((Edges)mEdges); }
        }

        /// <summary>
        /// Access and modify collection of Vertices comprised this Body.
        /// </summary>
        public Vertices Vertices
        {
            get { return ((Vertices)mVertices); }
        }

        /// <summary>
        /// Access and modify collection of Meshes comprising this Body.
        /// </summary>
        public Meshes Meshes
        {
            get { return ((Meshes)mMeshes); }
        }

        /// <summary>
        /// Access and modify collection of Lines comprising this Body.
        /// </summary>
        public Lines Lines
        {
            get { return ((Lines)mLines); }
        }

        public void ClearEdgeFaceAssociations()
        {
            if (mFaceEdges != null)
                mFaceEdges.Clear();
            if (mEdgeFaces != null)
                mEdgeFaces.Clear();
        }

        internal CoalescedMeshes CoalescedMeshes
        {
            get { return (CoalescedMeshes)mCoalescedMeshes; }
        }

        internal CoalescedLineLists CoalescedLineLists
        {
            get { return (CoalescedLineLists)mCoalescedLineLists; }
        }

        /// <summary>
        /// Get the next Id to be used when creating components of this Body (Faces,
        /// Edges, Vertices).  Ids are unique within a given Body only.
        /// </summary>
        internal uint GetNextEntityId()
        {
            return mNextEntityId++;
        }

        /// <summary>
        /// Find the face-edge association for a given face.
        /// </summary>
        internal FaceEdges EdgesFor(Face f, bool bCreate)
        {
            return _EntitiesFor<Face, Dictionary<StorageObjectHandle<Face>, FaceEdges>, FaceEdges, Edge>(f, ref mFaceEdges, bCreate);
        }

        /// <summary>
        /// Find the edge-face association for a given edge (Body contains face-edge associations).
        /// </summary>
        internal EdgeFaces FacesFor(Edge e, bool bCreate)
        {
            return _EntitiesFor<Edge, Dictionary<StorageObjectHandle<Edge>, EdgeFaces>, EdgeFaces, Face>(e, ref mEdgeFaces, bCreate);
        }

        // Helper functionality to perform find/create and insertion tasks
        private V _EntitiesFor<T, U, V, W>(T entity, ref U dictionary, bool bCreate) where T : Entity
                                                                                     where U : Dictionary<StorageObjectHandle<T>, V>
                                                                                     where V : EntitySet<W>
                                                                                     where W : Entity
        {
            V ret = default(V); // initialize value to satisfy C# compiler
            if (bCreate && dictionary == null)
            {
                // Don't types always manage their own lifetimes?  Is this OK or should it have ref/unref?
                dictionary = (U)new Dictionary<StorageObjectHandle<T>, V>();
            }
            if (dictionary != null)
            {
                StorageObjectHandle<T> key = StorageObjectHandle<T>.CreateForHashing(entity);
                if (!dictionary.TryGetValue(key, out ret))
                {
                    if (bCreate)
                    {
                        // Instantiate a new instance of type V to represent entries for entries.
                        Type t = typeof(V);
                        System.Reflection.ConstructorInfo ci = t.GetConstructor(new Type[] { GetType() });
                        // Instantiate the object using Reflection and the F[]Edge(Body) constructor that's present
                        // in concrete types applied to this generic interface.
                        ret = (ci.Invoke(new object[] { this }) as V);
                        dictionary.Add(key, ret); // Do this before DefineSupportingEntities() given that a scan
                        // might occur in DefineSupportingEntities() that operates on Edges located in EdgesFor(Face)
                    }
                }
            }
            return ret;
        }

        public bool HasFaceEdgeAssociation
        {
            get { return (mFaceEdges != null) && (mEdgeFaces != null) && (mFaceEdges.Count > 0) && (mEdgeFaces.Count > 0); }
        }

        /// <summary>
        /// Return interface to assigned Material.
        /// </summary>
        /// <returns>The Material in effect for this Body (or null if none).</returns>
        public Material Material
        {
            get { return mMaterial; }
            set
            {
                Material old = mMaterial;
                if (old == value)
                    return;

                if (value != null)
                    value.AddRef();

                if (old != null)
                    old.RemoveRef();

                mMaterial = value;

                // update meshes
                TypedPathedObject<IDisplayNode, IDisplayNode> meshes = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                DisplayNodeGraphicsFactoryUpdateRequest upreq = new DisplayNodeGraphicsFactoryUpdateRequest(meshes, UpdateFlags.MaterialUpdated);
                meshes.Object.GraphicsFactory.Update(upreq);

                // note - must be two separate calls so we don't get sticky color states
                Coalesce();
            }
        }

        /// <summary>
        /// Provides access to the ProteinMaterial for this Body.
        /// </summary>
        public ProteinMaterial ProteinMaterial
        {
            get { return mProteinMaterial; }
            set
            {
                mProteinMaterial = value;

                // update meshes
                TypedPathedObject<IDisplayNode, IDisplayNode> meshes = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                DisplayNodeGraphicsFactoryUpdateRequest upreq = new DisplayNodeGraphicsFactoryUpdateRequest(meshes, UpdateFlags.MaterialUpdated);
                meshes.Object.GraphicsFactory.Update(upreq);

                Coalesce();
            }
        }

        /// <summary>
        /// Provides access to the ProteinMaterialResolution for this Body.
        /// </summary>
        public ProteinMaterialResolution ProteinMaterialResolution
        {
            get { return mProteinMaterialResolution; }
            set
            {
                if (mProteinMaterialResolution != value)
                {
                    mProteinMaterialResolution = value;
                    // update meshes
                    TypedPathedObject<IDisplayNode, IDisplayNode> meshes = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                    DisplayNodeGraphicsFactoryUpdateRequest upreq = new DisplayNodeGraphicsFactoryUpdateRequest(meshes, UpdateFlags.MaterialUpdated, UpdateTiming.Immediate);
                    meshes.Object.GraphicsFactory.Update(upreq);
                }
            }
        }

        /// <summary>
        /// Gets physcial property object that describes physical properties of this Body like density, mass, area, volume, etc.
        /// These physical properties are calculated and acquired on demand when this property is accessed using GetPhysicalProperty interface
        /// of physical property utility API. Once these values are calculated, user has a choice to clear them in PhysicalProperty utility
        /// or keep them until next time PhysicalProperty values are requested.
        /// </summary>
        public PhysicalProperty PhysicalProperty
        {
            get
            {
                return mPhysicalProp;
            }
            set
            {
                mPhysicalProp = value;
            }
        }

        /// <summary>
        /// Get or set visibility.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (mVisible == null)
                    mVisible = new VisibilityTrait(this, true);
                return mVisible.ActiveValue;
            }

            set
            {
                if (mVisible == null)
                    mVisible = new VisibilityTrait(this, value);
                mVisible.ActiveValue = value;
            }
        }

        /// <summary>
        /// Enumerates all the lines and edges of a body.
        /// </summary>
        public IEnumerable<Line> LineAndEdgeEnumerator
        {
            get
            {
                // Currently edges do not aggregate lines.
                IEnumerable edgeLineEnumerable = Lines;
                IEnumerable edges = Edges;
                return new ChainedEnumerator<Line>(new List<IEnumerator> { edgeLineEnumerable.GetEnumerator(), edges.GetEnumerator() });
            }
        }

        /// <summary>
        /// Enumerates all the meshes and faces of a body.
        /// </summary>
        public IEnumerable<Mesh> MeshAndFaceEnumerator
        {
            get
            {
                // Currently faces do not aggregate meshes.
                IEnumerable faceMeshEnumerable = Meshes;
                IEnumerable faces = Faces;
                return new ChainedEnumerator<Mesh>(new List<IEnumerator> { faceMeshEnumerable.GetEnumerator(), faces.GetEnumerator() });
            }
        }

        /// <summary>
        /// Enumerates all the lines, edges, meshes and faces of a body.
        /// </summary>
        public IEnumerable<Entity> EntityEnumerator
        {
            get
            {
                return new ChainedEnumerator<Entity>(new List<IEnumerator> { LineAndEdgeEnumerator.GetEnumerator(), MeshAndFaceEnumerator.GetEnumerator() });
            }
        }

        /// <summary>
        /// Provider/format specific information for this Body (if present).
        /// This information is used to improve verticality across several
        /// operations.
        /// </summary>
        public ProviderInformation ProviderInformation
        {
            get
            {
                if (mProviderInformation == null)
                    return null;

                IStorageObjectZombie result = mProviderInformation.Target;
                return result as ProviderInformation;
            }

            set
            {
                mProviderInformation = value;
            }
        }

        /// <summary>
        /// Determine if a given mesh and edge are adjacent to one another.
        /// </summary>
        /// <param name="mesh">Mesh in question.</param>
        /// <param name="edge">Edge in question.</param>
        /// <returns>Currently always false.</returns>
        [Obsolete("This isn't truly obsolte, it just hasn't been implemented yet.")]
        public bool IsMeshAndEdgeAdjacent(Mesh mesh, Edge edge)
        {
            return false;
        }

        /// <summary>
        /// Determine if a given mesh and vertex are adjacent to one another.
        /// </summary>
        /// <param name="mesh">Mesh in question.</param>
        /// <param name="vertex">Vertex in question.</param>
        /// <returns>Currently always false.</returns>
        [Obsolete("This isn't truly obsolte, it just hasn't been implemented yet.")]
        public bool IsMeshAndVertexAdjacent(Mesh mesh, Vertex vertex)
        {
            return false;
        }

        public BoundBlock3d GetOrthoBoundingBlock(Matrix3d localToBounds)
        {
            BoundBlock3d resultBlock = new BoundBlock3d();

            // We only consider our meshes to be our bounds etc.
            foreach (var mesh in MeshAndFaceEnumerator)
            {
                resultBlock.orthoExtend(mesh.GetOrthoBoundingBlock(localToBounds));
            }

            return resultBlock;
        }

        public bool IsEmpty()
        {
            return Payloads.Count == 0;
        }

        /// <summary>
        /// Prepare Body for rendering (bounded mesh collected into batches).
        /// </summary>
        public void Coalesce()
        {
            // Always start with a clean slate
            CoalescedMeshes.Clear();
            CoalescedLineLists.Clear();

            // The body is responsible for coalescing all of its payloads so that they are properly rendered.
            Payloads.Coalesce();

            CoalescedMeshes.Coalesce(true);
            CoalescedLineLists.Coalesce(true);

            UpdateBodyState();
        }

        public void UpdateBodyState()
        {
            // The body is responsible for coalescing all of its payloads so that they are properly rendered.
            TypedPathedObject<IDisplayNode, IDisplayNode> meshes = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            DisplayNodeGraphicsFactoryUpdateRequest upreq = new DisplayNodeGraphicsFactoryUpdateRequest(meshes, UpdateFlags.CoalescedRepresentation, (uint)DisplayLayers.COALESCED);
            meshes.Object.GraphicsFactory.Update(upreq);
        }

        /// <summary>
        /// Determine if this Body is, in the topological sense, solid
        /// (it encloses 3D volume).
        /// </summary>
        /// <returns>True if this Body is topologically solid, else false.</returns>
        public virtual bool IsSolid()
        {
            return true;
        }

        /// <summary>
        /// Determine if this Body is, in the topological sense, a surface (i.e. non-solid).
        /// </summary>
        /// <returns>True if this Body is topologically a surface, else false.</returns>
        public virtual bool IsSurface()
        {
            return false;
        }

        public bool HasThreads()
        {
            if (mThreads == null)
                return false;
            return true;
        }

        public void AddThread(Thread thread)
        {
            // if list is clear lazy initialize list
            if (mThreads == null)
            {
                mThreads = new List<StorageObjectHandle<Thread>>();
            }

            mThreads.Add(thread);

            TypedPathedObject<IDisplayNode, IDisplayNode> graphNode = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            TypedPathedObject<IDisplayNode, IDisplayNode> attachingGraphNode = new TypedPathedObject<IDisplayNode, IDisplayNode>(thread);
            DisplayNodeGraphicsFactoryAttachRequest attachreq = new DisplayNodeGraphicsFactoryAttachRequest(graphNode, attachingGraphNode);
            graphNode.Object.GraphicsFactory.Attach(attachreq);
        }

        public void RemoveThreads()
        {
            // If there are existing threads, they must be first be detached from the 3d body they are being removed from.
            if (mThreads != null)
            {
                foreach (var t in mThreads)
                {
                    var thread = (Thread)t;
                    TypedPathedObject<IDisplayNode, IDisplayNode> graphNode = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                    TypedPathedObject<IDisplayNode, IDisplayNode> detachingGraphNode = new TypedPathedObject<IDisplayNode, IDisplayNode>(thread);

                    DisplayNodeGraphicsFactoryDetachRequest detachreq = new DisplayNodeGraphicsFactoryDetachRequest(graphNode, detachingGraphNode);
                    graphNode.Object.GraphicsFactory.Detach(detachreq);
                }
                mThreads.Clear();
            }

            mThreads = null;
        }

        public List<StorageObjectHandle<Thread>> Threads
        {
            get { return mThreads; }
        }

        #region Serialization interface
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObjectIdentified");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveHandle("Owner", mOwner);
            context.CurrentStream.SaveHandle("Payloads", mPayloads);
            context.CurrentStream.SaveHandle("Faces", mFaces);
            context.CurrentStream.SaveHandle("Edges", mEdges);
            context.CurrentStream.SaveHandle("Vertices", mVertices);
            context.CurrentStream.SaveHandle("Meshes", mMeshes);
            context.CurrentStream.SaveHandle("Lines", mLines);
            context.CurrentStream.SaveHandle("CoalescedMeshes", mCoalescedMeshes);
            context.CurrentStream.SaveHandle("CoalescedLineLists", mCoalescedLineLists);
            context.CurrentStream.SaveHandle("Material", mMaterial);
            context.CurrentStream.SaveHandle("ProviderInformation", mProviderInformation);
            context.CurrentStream.SaveHandle("GraphicsCache", mGraphicsCache);
            context.CurrentStream.SaveTrait("Visibility", mVisible);
            if (!ProteinMaterial.Disabled)
            {
                context.CurrentStream.SaveHandle("ProteinMaterial", mProteinMaterial);
                context.CurrentStream.SaveByte("ProteinMaterialResolution", (byte)mProteinMaterialResolution);
            }

            context.CurrentStream.SaveDictionaryHandlesKey("FaceEdges", mFaceEdges);
            context.CurrentStream.SaveDictionaryHandlesKey("EdgeFaces", mEdgeFaces);
            context.CurrentStream.SaveListHandles("Threads", mThreads);
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            switch (version)
            {
                case 0:
                case 1:
                case 2:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);

                    {
                        // Handle new GraphicsCache model (return as null if not an instance of new type)
                        StorageObject o = null;
                        context.CurrentStream.LoadStorageObject("GraphicsCache", out o);
                        DisplayNodeGraphicsCache gfx = o as DisplayNodeGraphicsCache;
                        this.mGraphicsCache = gfx != null ? gfx.NodeHandle : null;
                    }

                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Body no longer makes mEdge visible/invisible on selection/deselection respectively.
                    // This work is now done entirely by EdgeFlag.
                    if( version == 0 )
                    {
                        context.RequiresMigration(EdgeFlagMigrator.Instance);
                    }
                    
                    // For version 0-1, we need to migrate material reference adding.
                    if( version <= 1)
                    {
                        Material material = mMaterial;
                        if( material != null )
                        {
                            material.AddRef();
                        }
                    }

                    //Force Body to have the AreaSelectionAccelerator created on Factory
                    context.RequiresMigration(AreaSelectionAcceleratedMigrator.Instance);
                    // Force SById's to be correct.
                    context.RequiresMigration(BodyObjectIdMigrator.Instance);
                    context.RequiresMigration(CoalescedEdgeVisibilityMigrator.Instance);
                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;

                case 3:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);

                    {
                        // Handle new GraphicsCache model (return as null if not an instance of new type)
                        StorageObject o = null;
                        context.CurrentStream.LoadStorageObject("GraphicsCache", out o);
                        DisplayNodeGraphicsCache gfx = o as DisplayNodeGraphicsCache;
                        this.mGraphicsCache = gfx != null ? gfx.NodeHandle : null;
                    }

                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Not loading material graphics cache
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);
                    }

                    // Force Body to have the AreaSelectionAccelerator created on Factory
                    // We removed area selection accelerator, but I left this call in for backported versions where we may want it later.
                    context.RequiresMigration(AreaSelectionAcceleratedMigrator.Instance);
                    // Force SById's to be correct.
                    context.RequiresMigration(BodyObjectIdMigrator.Instance);
                    context.RequiresMigration(CoalescedEdgeVisibilityMigrator.Instance);
                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;
                case 4:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Not loading material graphics cache
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);
                    }

                    // Force Body to have the AreaSelectionAccelerator created on Factory
                    // We removed area selection accelerator, but I left this call in for backported versions where we may want it later.
                    context.RequiresMigration(AreaSelectionAcceleratedMigrator.Instance);
                    // Force SById's to be correct.
                    context.RequiresMigration(BodyObjectIdMigrator.Instance);
                    context.RequiresMigration(CoalescedEdgeVisibilityMigrator.Instance);
                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;
                case 5:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Not loading material graphics cache
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);
                    }

                    // Force SById's to be correct.
                    context.RequiresMigration(BodyObjectIdMigrator.Instance);
                    context.RequiresMigration(CoalescedEdgeVisibilityMigrator.Instance);
                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;
                case 6:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Not loading material graphics cache
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);
                    }

                    context.RequiresMigration(CoalescedEdgeVisibilityMigrator.Instance);
                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;
                case 7:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Not loading material graphics cache
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);
                    }

                    context.CurrentStream.LoadDictionaryHandlesKey("FaceEdges", out mFaceEdges);
                    context.CurrentStream.LoadDictionaryHandlesKey("EdgeFaces", out mEdgeFaces);

                    context.RequiresMigration(CoalescedEdgeVisibilityMigrator.Instance);
                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;
                case 8:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Not loading material graphics cache
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);
                    }

                    context.CurrentStream.LoadDictionaryHandlesKey("FaceEdges", out mFaceEdges);
                    context.CurrentStream.LoadDictionaryHandlesKey("EdgeFaces", out mEdgeFaces);

                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;
                case 9:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // Not loading material graphics cache
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);
                    }

                    context.CurrentStream.LoadDictionaryHandlesKey("FaceEdges", out mFaceEdges);
                    context.CurrentStream.LoadDictionaryHandlesKey("EdgeFaces", out mEdgeFaces);
                    context.CurrentStream.LoadListHandles("Threads", out mThreads);

                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;
                case 10:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // note that if ProteinMaterial is disabled currently, we don't load ProteinMaterial in this
                    // version of the code (but we do need to set out ProteinMaterialResolution, which was new
                    // in this version, to something that makes sense).
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);

                        byte tempByte;
                        context.CurrentStream.LoadByte("ProteinMaterialResolution", out tempByte);
                        mProteinMaterialResolution = (ProteinMaterialResolution)tempByte;
                    }

                    context.CurrentStream.LoadDictionaryHandlesKey("FaceEdges", out mFaceEdges);
                    context.CurrentStream.LoadDictionaryHandlesKey("EdgeFaces", out mEdgeFaces);
                    context.CurrentStream.LoadListHandles("Threads", out mThreads);

                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;

                case 11:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // note that if ProteinMaterial is disabled currently, we don't load ProteinMaterial in this
                    // version of the code (but we do need to set out ProteinMaterialResolution, which was new
                    // in this version, to something that makes sense).
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);

                        byte tempByte;
                        context.CurrentStream.LoadByte("ProteinMaterialResolution", out tempByte);
                        mProteinMaterialResolution = (ProteinMaterialResolution)tempByte;
                    }

                    context.CurrentStream.LoadDictionaryHandlesKey("FaceEdges", out mFaceEdges);
                    context.CurrentStream.LoadDictionaryHandlesKey("EdgeFaces", out mEdgeFaces);
                    context.CurrentStream.LoadListHandles("Threads", out mThreads);

                    // This one is hackisary, but necessary.  There was an accidental commit, where we left a line list
                    // deriving from tag dynamic and a class seriazabale in this version of the code.  This migrator
                    // removes that class seriazable as required. This is the legacy way to migrate dynamic tags out of things. 
                    context.RequiresMigration(CoalescedLineListsDynamicRemover.Instance);

                    context.RequiresMigration(BodyVisibilityMigrator.Instance);
                    break;

                case 12:
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Owner", out mOwner);
                    context.CurrentStream.LoadHandle("Payloads", out mPayloads);
                    context.CurrentStream.LoadHandle("Faces", out mFaces);
                    context.CurrentStream.LoadHandle("Edges", out mEdges);
                    context.CurrentStream.LoadHandle("Vertices", out mVertices);
                    context.CurrentStream.LoadHandle("Meshes", out mMeshes);
                    context.CurrentStream.LoadHandle("Lines", out mLines);
                    context.CurrentStream.LoadHandle("CoalescedMeshes", out mCoalescedMeshes);
                    context.CurrentStream.LoadHandle("CoalescedLineLists", out mCoalescedLineLists);
                    context.CurrentStream.LoadHandle("Material", out mMaterial);
                    context.CurrentStream.LoadHandle("ProviderInformation", out mProviderInformation);
                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                    context.CurrentStream.LoadTrait("Visibility", out mVisible);

                    // note that if ProteinMaterial is disabled currently, we don't load ProteinMaterial in this
                    // version of the code (but we do need to set out ProteinMaterialResolution, which was new
                    // in this version, to something that makes sense).
                    if (!ProteinMaterial.Disabled)
                    {
                        context.CurrentStream.LoadHandle("ProteinMaterial", out mProteinMaterial);

                        byte tempByte;
                        context.CurrentStream.LoadByte("ProteinMaterialResolution", out tempByte);
                        mProteinMaterialResolution = (ProteinMaterialResolution)tempByte;
                    }

                    context.CurrentStream.LoadDictionaryHandlesKey("FaceEdges", out mFaceEdges);
                    context.CurrentStream.LoadDictionaryHandlesKey("EdgeFaces", out mEdgeFaces);
                    context.CurrentStream.LoadListHandles("Threads", out mThreads);
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region IDisplayNode, ITraitOwner and cloning

        public virtual IStorageObject GraphicsCache
        {
            get
            {
                return (mGraphicsCache != null) ? (mGraphicsCache.Target) : null;
            }
            set
            {
                if (value == null)
                {
                    if (mGraphicsCache != null)
                        mGraphicsCache = null;
                }
                else
                {
                    if (mGraphicsCache == null || mGraphicsCache.Target != value)
                        mGraphicsCache = new StorageObjectHandle<IStorageObject>(value);
                }
            }
        }

        public virtual IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return Graphics.BodyGraphicsFactory.Instance; }
        }

        void ITraitOwner.OnTraitChanged(TraitChangedContext context)
        {
            if (context.Timing == ValueChangedTiming.Post)
            {
                UpdateFlags graphicsFlags = (UpdateFlags)0;
                ITraitType changedTrait = context.Trait.Type;

                if (mVisible != null && changedTrait == mVisible.Type)
                {
                    graphicsFlags |= UpdateFlags.Visibility;
                }

                TypedPathedObject<IDisplayNode, IDisplayNode> manager = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                DisplayNodeGraphicsFactoryUpdateRequest updateReq = new DisplayNodeGraphicsFactoryUpdateRequest(manager, graphicsFlags);

                manager.Object.GraphicsFactory.Update(updateReq);
            }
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
                if (mTraits == null)
                    mTraits = new TraitDictionary(this);
                return mTraits;
            }
        }

        /// <summary>
        /// Prepare object for cloning. Analyze all fields of this object and call.
        /// ClonePreparationContext::PrepareForCloning for each of the fields.
        /// Notice that WithTypeInfo version is used that will mark set of
        /// objects as 'work in progress' before preform an analysis of the fields
        /// (including types and values). WithTypeInfo version will also remove work
        /// in progress before returning from a call. Asserts in context are strictly
        /// enforcing this restriction and have captured several situations when it
        /// was broken (work in progress is not removed or properly set).
        /// </summary>
        public override void PrepareForCloning(ClonePreparationContext context)
        {
            context.SetCutOff(mOwner);
            context.PrepareForCloning(mPayloads);
            context.PrepareForCloning(mFaces);
            context.PrepareForCloning(mEdges);
            context.PrepareForCloning(mVertices);
            context.PrepareForCloning(mMeshes);
            context.PrepareForCloning(mLines);
            context.PrepareForCloning(mCoalescedMeshes);
            context.PrepareForCloning(mCoalescedLineLists);
            context.PrepareForCloning(mMaterial);
            context.PrepareForCloning(mProteinMaterial);
            context.PrepareForCloning(mFaceEdges != null ? mFaceEdges.Keys : null);
            context.PrepareForCloning(mFaceEdges != null ? mFaceEdges.Values : null);
            context.PrepareForCloning(mEdgeFaces != null ? mEdgeFaces.Keys : null);
            context.PrepareForCloning(mEdgeFaces != null ? mEdgeFaces.Values : null);
            context.PrepareForCloning(mThreads != null ? mThreads : null);

            // mGraphicsHandle is a hard dependency and needs to be altered, but not cloned
            context.SetCutOff(mGraphicsCache);
            // mProviderInformation should not be cloned
            
            base.PrepareForCloning(context);
        }

        public override void PostPasteFixup(PasteContainerContext context)
        {
            if (mOwner == null || mOwner.Target == null)
            {
                throw new Exception("Body owner not set correctly");
            }

            context.PostPasteFixup(mPayloads);
            context.PostPasteFixup(mFaces);
            context.PostPasteFixup(mEdges);
            context.PostPasteFixup(mVertices);
            context.PostPasteFixup(mMeshes);
            context.PostPasteFixup(mLines);
            context.PostPasteFixup(mCoalescedMeshes);
            context.PostPasteFixup(mCoalescedLineLists);
            context.PostPasteFixup(mMaterial);
            context.PostPasteFixup(mProviderInformation);
            context.PostPasteFixup(mVisible);
            context.PostPasteFixup(mProteinMaterial);
            context.PostPasteFixup(mTraits);
            context.PostPasteFixup(mFaceEdges != null ? mFaceEdges.Keys : null);
            context.PostPasteFixup(mFaceEdges != null ? mFaceEdges.Values : null);
            context.PostPasteFixup(mEdgeFaces != null ? mEdgeFaces.Keys : null);
            context.PostPasteFixup(mEdgeFaces != null ? mEdgeFaces.Values : null);
            context.PostPasteFixup(mThreads != null ? mThreads : null);

            // mGraphicsHandle is cloned by coalescing process
            base.PostPasteFixup(context);
        }
        #endregion
    }
}
