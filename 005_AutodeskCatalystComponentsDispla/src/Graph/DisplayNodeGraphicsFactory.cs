using System;
using System.Linq;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Display.Graph
{
    /// <summary>
    /// Used to define a node that can add concrete rendering nodes to the actual scene graph
    /// </summary>
    public abstract class DisplayNodeGraphicsFactory : IDisplayNodeGraphicsFactory
    {
        #region Protected Virtual Functions

        /// <summary>
        /// Called by Attach
        /// <see cref="Attach"/>
        /// </summary>
        /// <param name="request">See IDisplayNodeGraphicsFactory.Attach for more details, this is the same exact structure</param>
        protected abstract void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request);
        
        /// <summary>
        /// Called by Create
        /// <see cref="Create"/>
        /// </summary>
        /// <param name="request">See IDisplayNodeGraphicsFactory.Create for more details, this is the same exact structure</param>
        protected abstract void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request);
        
        /// <summary>
        /// Called by Update
        /// <see cref="Update"/>
        /// </summary>
        /// <param name="request">See IDisplayNodeGraphicsFactory.Update for more details, this is the same exact structure</param>
        protected abstract void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request);

        /// <summary>
        /// Called by Delete
        /// <see cref="Delete"/>
        /// </summary>
        /// <param name="request">See IDisplayNodeGraphicsFactory.Delete for more details, this is the same exact structure</param>
        protected abstract void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request);

        /// <summary>
        /// Called by Detach
        /// <see cref="Detach"/>
        /// </summary>
        /// <param name="request">See IDisplayNodeGraphicsFactory.Detach for more details, this is the same exact structure</param>
        protected abstract void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request);
        
        /// <summary>
        /// Called by Dirty
        /// <see cref="Dirty"/>
        /// </summary>
        /// <param name="request">See IDisplayNodeGraphicsFactory.Dirty for more details, this is the same exact structure</param>
        protected abstract void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request); 

        #endregion

        public DisplayNodeGraphicsFactory()
        {
        }

        #region Protected Helper Functions
        //
        // This function calls CanUpdate, which is expected to look at the nodes
        // within the request makes sure that they are valid; if not we kill it.
        //
        /// <summary>
        /// Calls a function to resolve whether or not this request was actually valid before updating.
        /// <para/>
        /// Each base class implementation of this function has to check a slightly different
        /// number of nodes, so this function provides an easy way to determine whether or not
        /// we should even bother to proceed into our OnUpdate function. This effectively makes
        /// the assumption that the function may have been called without having all of the nodes within
        /// its structure being valid.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        protected virtual bool CanUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
            // Update stops here when the display node has no cached graphics node yet, since
            // OnUpdate would have nothing to modify; overrides that check more nodes should keep
            // this test.
            if (request.DisplayNode.Object.GraphicsCache == null)
            {
                return false;
            }
            return true;
        }
        //
        // This function gets rid of any node from the scene graph and then resets the data
        // structures so that the client can put things back together properly.
        // <param name="node">node to push while everything is being reset</param>
        protected void ResetNode(Node node)
        {
            // Reset clears the node's own state so the factory can rebuild it; the node object
            // itself stays in place and is not removed from any parent here.
            node.Reset();
        }

        /// <summary>
        /// Helper function to take a pathed object and extract the last node within the path.
        /// </summary>
        /// <param name="pathedObject"></param>
        /// <returns></returns>
        protected Node GetNodeAndPathForPathedObject(PathedObject pathedObject, out NodePath nodePath)
        {
            Node ret = null;

            //
            // make sure that the path is set to the path of the scene graph
            //
            PathedObject newPathedObject = PathedObjectUtility.EnsurePathForScene(pathedObject);
            // Stays null when the path cannot be resolved for the scene, so callers must check
            // both the out value and the returned node.
            nodePath = null;

            if (null != newPathedObject)
            {
                //
                // build the node path out of the nodes within the pathed object
                //
                object[] v = newPathedObject.ToArray();
                foreach (object o in v)
                {
                    // Every element of the path is taken to be a Node; a non-Node element would
                    // give null here and fail on the next dereference.
                    Node node = o as Node;
                    if (nodePath == null)
                    {
                        // The path is created lazily from the first node's storage provider, so
                        // every node pushed after it shares that provider.
                        nodePath = new NodePath(node._StorageProvider);
                    }
                    nodePath.PushLast(node);
                }

                // If the pathed object holds no elements, nodePath is still null here and this
                // line throws.
                ret = nodePath.Last;
            }
            return ret;
        }

        /// <summary>
        /// Convert a display node to the appropriate graphics node.
        /// </summary>
        /// <param name="displayNode"></param>
        /// <returns></returns>
        protected Node GetNodeFromDisplayNode(IDisplayNode displayNode)
        {
            Node ret = null;
            if (displayNode != null)
            {
                IStorageObject rendernodeObject = displayNode.GraphicsCache;
                if (rendernodeObject != null)
                {
                    ret = rendernodeObject as Node;
                }
            }
            return ret;
        }

        /// <summary>
        /// Convert a display node to the appropriate graphics node.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        protected Node GetNodeFromRequest(DisplayNodeGraphicsFactoryRequest request)
        {
            //
            // attempt to resolve the node through the cached association that should have been created
            //
            return GetNodeFromDisplayNode(request.DisplayNode.Object);
        }

        /// <summary>
        /// Convert a display node to the appropriate graphics node.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        protected Node GetNodeAndPathFromRequest(DisplayNodeGraphicsFactoryRequest request, out NodePath nodePath)
        {
            // The display node is passed on as the path itself, so that the full chain of parents
            // reaches the scene path lookup.
            PathedObject pathedObject = (PathedObject)request.DisplayNode;
            return GetNodeAndPathForPathedObject(pathedObject, out nodePath);
        }

        protected void ProcessAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            // Attach and detach use the parent's cached graphics node; when the parent has not
            // been created yet, the request is dropped without any error.
            Node parentNode = GetNodeFromRequest(request);
            if (parentNode != null)
            {
                AttachChild(parentNode, request.DisplayNodeChild.Object);
            }
        }

        protected void ProcessDetach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            Node parentNode = GetNodeFromRequest(request);
            if (parentNode != null)
            {
                DetachChild(parentNode, request.DisplayNodeChild.Object);
            }
        }

        protected void ProcessDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            // Only the caches-request form of a dirty request is handled; any other dirty request
            // is ignored.
            DisplayNodeGraphicsFactoryDirtyCachesRequest cachesRequest = request as DisplayNodeGraphicsFactoryDirtyCachesRequest;
            if (cachesRequest != null)
            {
                // Only Instance nodes carry geometry caches; other node types fall through
                // untouched.
                Instance node = GetNodeFromRequest(request) as Instance;

                if (node != null)
                {
                    IRenderCacheContainer geometry = node.Geometry;
                    if (geometry != null)
                    {
                        // Each flag clears only its own cache, so a request with VERTEX_BUFFER |
                        // TEXTURE keeps the index buffer cache.
                        if ((cachesRequest.InvalidatedCaches & DisplayNodeGraphicsCacheType.VERTEX_BUFFER) > 0)
                        {
                            geometry.SetFrontVertexBufferCache(null);
                        }
                        if ((cachesRequest.InvalidatedCaches & DisplayNodeGraphicsCacheType.INDEX_BUFFER) > 0)
                        {
                            geometry.SetIndexBufferCache(null);
                        }
                        if ((cachesRequest.InvalidatedCaches & DisplayNodeGraphicsCacheType.TEXTURE) > 0)
                        {
                            geometry.SetTextureCache(null);
                        }
                        // Geometry bounds and then instance bounds are invalidated even when no
                        // flag matched, so a dirty request always forces new bounds.
                        node.Geometry.InvalidateBounds();
                    }
                    node.InvalidateBounds();
                }
            }
        }

        protected void ProcessDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
        {
            Node node = GetNodeFromRequest(request);
            if (node != null)
            {
                node.Reset();
            }
        }

        #endregion

        #region Public Helper Functions

        /// <summary>
        /// Creates an instance of a material managed by the host.
        /// </summary>
        /// <param name="material"></param>
        /// <returns></returns>
        public StdMaterial GetMaterial(Material material)
        {
            StdMaterial node = null;

            // A new StdMaterial is built on every call; unlike protein materials and textures, the
            // material itself is not cached.
            node = new StdMaterial(material._StorageProvider);
            node.AmbientColor = material.AmbientColor;
            node.DiffuseColor = material.DiffuseColor;
            node.EmissiveColor = material.EmissiveColor;
            node.SpecularColor = material.SpecularColor;
            node.Glossiness = (float)material.Glossiness;
            node.Opacity = (float)material.Opacity;
            node.Refraction = (float)material.Refraction;

            node.DiffuseTexture = GetTexture(material, material.DiffuseTexture);
            if (node.DiffuseTexture != null)
            {
                // Color blending is turned on only when a diffuse texture actually resolved, for
                // example when the image had no bitmap and no file on disk it stays off.
                node.UseColorBlend = true;
            }

            // BumpAmount is copied only when a bump texture is given; otherwise the node keeps its
            // default amount.
            if (material.BumpTexture != null)
            {
                // GetTexture reads from a single texture cache per material that holds the diffuse
                // texture, so the bump texture is built without it and takes the material's mapping here.
                node.BumpTexture = GetTexture(material.BumpTexture);
                if (node.BumpTexture != null)
                {
                    node.BumpTexture.TextureMatrix = material.TextureMatrix;
                    node.BumpTexture.TextureAddress = material.TextureAddress;
                    node.BumpTexture.Decal = material.Decal;
                }
                node.BumpAmount = (float)material.BumpAmount;
            }

            return node;
        }

        /// <summary>
        /// Creates an instance of a material managed by the host.
        /// </summary>
        public StdProteinMaterial CreateProteinMaterial(ProteinMaterial proteinMaterial, IStorageProvider provider)
        {
            StdProteinMaterial node = null;

            // A zero AssetInstance means no native asset is attached; then only the names identify
            // the protein material.
            if (proteinMaterial.AssetInstance == IntPtr.Zero)
            {
                node = new StdProteinMaterial(provider);
                node.AssetDefinitionName = proteinMaterial.AssetDefinitionName;
                node.LibraryName = proteinMaterial.LibraryName;
                node.GenericName = proteinMaterial.GenericName;
            }
            else
            {
                node = new StdProteinMaterial(provider);
                node.AssetInstance = proteinMaterial.AssetInstance;
                node.AssetDefinitionName = proteinMaterial.AssetDefinitionName;
                node.LibraryName = proteinMaterial.LibraryName;
                node.GenericName = proteinMaterial.GenericName;
            }

            return node;
        }

        public StdProteinMaterial GetProteinMaterial(ProteinMaterial proteinMaterial)
        {
            StdProteinMaterial node = null;

            IRenderCacheContainer cachedContainer = proteinMaterial;
            // The cache is used only when the container advertises PROTEIN capability; otherwise a
            // fresh material is created on every call.
            if (null != cachedContainer && 0 != (cachedContainer.CacheCapabilities & DisplayNodeGraphicsCacheType.PROTEIN))
            {
                if (null != (node = cachedContainer.GetProteinCache() as StdProteinMaterial))
                {
                    return node;
                }
            }

            //
            // We fell through, which means that we need to create a new protein material and cache it
            //
            node = CreateProteinMaterial(proteinMaterial,proteinMaterial._StorageProvider);
            if (null != cachedContainer && 0 != (cachedContainer.CacheCapabilities & DisplayNodeGraphicsCacheType.PROTEIN))
            {
                cachedContainer.SetProteinCache(node);
            }

            return node;
        }
        /// <summary>
        /// Creates an instance of an image managed by the host.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        protected Texture GetTexture(ResourceImage image)
        {
            // With no material there is no cache and no texture matrix, so each call builds a new
            // texture.
            return GetTexture(null, image);
        }

        /// <summary>
        /// Creates an instance of an image managed by the host.
        /// </summary>
        /// <param name="material"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        protected Texture GetTexture(Material material, ResourceImage image)
        {
            // A null image yields a null texture, and the cache is left as it was.
            if (image == null)
            {
                return null;
            }

            Texture node = null;

            IRenderCacheContainer cachedContainer = material;
            // A cached texture is returned before the image is looked at, so the first image
            // cached for a material wins for every later image asked for with that material.
            if (null != cachedContainer && 0 != (cachedContainer.CacheCapabilities & DisplayNodeGraphicsCacheType.TEXTURE))
            {
                if (null != (node = cachedContainer.GetTextureCache() as Texture))
                {
                    return node;
                }
            }

            //
            // First, if we've already created an image, we need to construct it from the image otherwise we just load the image
            // from disk and pass in the filename
            //
            if (image.Image != null)
            {
                // An in-memory image takes priority over the filename; the file is read only when
                // no image is loaded.
                node = new Texture(image._StorageProvider, image.Image);
            }
            else if (System.IO.File.Exists(image.Filename) == true)
            {
                // When the file does not exist, node stays null, and that null is still written to
                // the cache below.
                node = new Texture(image._StorageProvider, image.Filename);
            }

            //
            // Use the material to setup any texture matrix values that are on the material
            //
            if (node != null && material != null)
            {
                // The texture matrix, address mode and decal come from the material, so the same
                // image can map differently on different materials.
                node.TextureMatrix = material.TextureMatrix;
                node.TextureAddress = material.TextureAddress;
                node.Decal = material.Decal;
            }

            if (null != cachedContainer && 0 != (cachedContainer.CacheCapabilities & DisplayNodeGraphicsCacheType.TEXTURE))
            {
                cachedContainer.SetTextureCache(node);
            }

            return node;
        }

        /// <summary>
        /// Attach the child; this function is useful for making layered structures.
        /// Overrides can use this to build a hierarchical structure.
        /// </summary>
        public void AttachChild(Node parent, IDisplayNode child)
        {
            if (parent == null || child == null)
            {
                return;
            }

            // The child's cached graphics node is reused when present, so a child is created at
            // most once until it is detached.
            Node child1 = child.GraphicsCache as Node;
            if (child1 == null)
            {
                IDisplayNodeGraphicsFactory factory = child.GraphicsFactory;
                if (factory == null)
                {
                    // A child with neither a graphics node nor a factory cannot be drawn and is
                    // skipped without any error.
                    return;
                }

                TypedPathedObject<IDisplayNode, IDisplayNode> pathedObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(child);
                DisplayNodeGraphicsFactoryCreateRequest request = new DisplayNodeGraphicsFactoryCreateRequest(pathedObject);
                factory.Create(request);

                // The factory reports its created node through request.Result; a null or non-Node
                // result leaves the child uncached and not attached.
                child1 = request.Result as Node;
                if (child1 != null)
                {
                    child.GraphicsCache = child1;
                }
            }

            if (child1 != null)
            {
                // Only Group parents can hold children; for other node types the child is still
                // created and cached but never added.
                Group parentGroup = parent as Group;
                if (parentGroup != null)
                {
                    parentGroup.AddNode(child1);
                }
            }
        }

        /// <summary>
        /// Detach the child from the parent.
        /// Overrides can use this to build a hierarchical structure.
        /// </summary>
        public void DetachChild(Node parent, IDisplayNode child)
        {
            if (parent == null || child == null)
            {
                return;
            }

            Node child1 = child.GraphicsCache as Node;

            if (child1 != null)
            {
                Group parentGroup = parent as Group;
                if (parentGroup != null)
                {
                    parentGroup.RemoveNode(child1);
                    // The cache is cleared only after removal from a Group, so a later attach
                    // builds a new graphics node through the factory.
                    child.GraphicsCache = null;
                }
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Deals with the process for attaching the renderer node to the graph.
        /// </summary>
        /// <param name="request">see IDisplayNodeGraphicsFactory for more about this parameter.</param>
        public virtual void Attach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            OnAttach(request);
        }

        /// <summary>
        /// Deals with the process for initially setting up the renderer node.
        /// </summary>
        /// <param name="request">see IDisplayNodeGraphicsFactory for more about this parameter.</param>
        public virtual void Create(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            OnCreate(request);
        }
        
        /// <summary>
        /// Deals with the process of updating the renderer node
        /// </summary>
        /// <param name="request">see IDisplayNodeGraphicsFactory for more about this parameter.</param>
        public virtual void Update(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
            // CanUpdate guards OnUpdate only; the other operations pass straight through to their
            // On* handler.
            if (!CanUpdate(request))
            {
                return;
            }
            OnUpdate(request);
        }

        /// <summary>
        /// Deals with the process of deleting the renderer node.
        /// </summary>
        /// <param name="request">see IDisplayNodeGraphicsFactory for more about this parameter.</param>
        public virtual void Delete(DisplayNodeGraphicsFactoryDeleteRequest request)
        {
            OnDelete(request);
        }

        /// <summary>
        /// Deals with the process of detaching a child from the renderer node.
        /// </summary>
        /// <param name="request">see IDisplayNodeGraphicsFactory for more about this parameter.</param>
        public virtual void Detach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            OnDetach(request);
        }

        /// <summary>
        /// Deals with the process of dirtying the display node node.
        /// </summary>
        /// <param name="request">see IDisplayNodeGraphicsFactory for more about this parameter.</param>
        public virtual void Dirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            OnDirty(request);
        }
        #endregion
    } 
}
