/*
 * Binds a ResourceImage texture to a texture matrix and a float coordinate array, and serves as
 * the render cache container that holds a texture cache for it. Assigning a different texture
 * moves a reference count from the old image to the new one and then invalidates the cache.
 * Invalidating drops the stored texture cache and raises OnCacheDirty so listeners can react. Of
 * the IRenderCacheContainer slots, only the texture cache is kept; the vertex buffer, index
 * buffer, geometry and protein slots return null and ignore sets. Save and Load handle the
 * StorageObjectIdentified base section first, then the matrix, the texture handle and the
 * coordinates.
 */
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    public class TextureMap : StorageObjectIdentified, IRenderCacheContainer, IStorageObjectCloneable
    {
        private StorageObjectHandle<ResourceImage> mTexture;
        /// <summary>
        /// Defaults to identity until it is set or loaded.
        /// </summary>
        private Matrix3d mTextureMatrix = Matrix3d.Identity;
        private float[] mCoordinates;
        /// <summary>
        /// Private backing event that OnCacheDirty forwards to; it is null while there are no
        /// subscribers, which is why it is checked before each raise.
        /// </summary>
        private event RenderCacheDirtyEventHandler mRenderCacheDirtyEvent;
        private IRenderCacheForTexture _texCache;

        /// <summary>
        /// The textureMaps argument is used only for its storage provider.
        /// </summary>
        public TextureMap(TextureMaps textureMaps) : base(textureMaps._StorageProvider)
        {
        }
    
        public TextureMap(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public TextureMap(IStorageProvider provider) : base(provider)
        {
        }

        public ResourceImage Texture
        {
            get
            {
                return mTexture;
            }
            set
            {
                // Returns early when the same image is assigned again, so reference counts and the
                // cache are left untouched. Either side may be null: clearing with null only
                // releases the old image.
                ResourceImage oldTexture = mTexture;
                if (oldTexture == value)
                    return;
                if (value != null)
                    value.AddRef();
                if (oldTexture != null)
                    oldTexture.RemoveRef();
                mTexture = value;
                // Drops the texture cache and notifies listeners.
                InvalidateCacheInternal();
            }
        }

        public float[] Coordinates
        {
            get
            {
                return mCoordinates;
            }
            set
            {
                // The array is kept by reference. Unlike Texture, setting it or TextureMatrix does
                // not invalidate the render cache.
                mCoordinates = value;
            }
        }
        
        public Matrix3d TextureMatrix
        {
            get
            {
                return mTextureMatrix;
            }
            set
            {
                mTextureMatrix = value;
            }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObjectIdentified");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveMatrix3d("TextureMatrix", mTextureMatrix);
            context.CurrentStream.SaveHandle<ResourceImage>("Texture", mTexture);
            context.CurrentStream.SaveFloatArray("Coordinates", mCoordinates);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; for other versions every field, including the base part,
            // stays as it was.
            ulong version = context.CurrentObject.StorageObjectVersion;
            switch (version)
            {
                case 0:

                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();
                    context.CurrentStream.LoadMatrix3d("TextureMatrix", out mTextureMatrix);
                    // Assigns the handle field directly, so loading bypasses the Texture setter's
                    // AddRef and its cache invalidation.
                    context.CurrentStream.LoadHandle<ResourceImage>("Texture", out mTexture);
                    context.CurrentStream.LoadFloatArray("Coordinates", out mCoordinates);
                    
                    return;
            }
        }

        private void InvalidateCacheInternal()
        {
            (this as IRenderCacheContainer).InvalidateCache();
        }
        #region IRenderCacheContainer
        RenderCacheContainerCapabilities IRenderCacheContainer.CacheCapabilities { get { return RenderCacheContainerCapabilities.TextureMapCacheContainer; } }

        public IRenderCacheContainer GetCacheContainer(RenderCacheContainerCapabilities cacheCapabilities)
        {
            // Bitwise test: if the requested flags share any bit with TextureMapCacheContainer,
            // this map is returned. A request with none of those bits, such as zero, returns null.
            if ((cacheCapabilities & (this as IRenderCacheContainer).CacheCapabilities) == 0)
                return null;
            else
                return this;
        }

        IRenderCacheForVertexBuffer IRenderCacheContainer.GetFrontVertexBufferCache()
        {
            // TextureMap does not support a FrontVBO cache
            return null;
        }

        void IRenderCacheContainer.SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache)
        {
            // TextureMap does not support a FrontVBO cache
        }

        public virtual IRenderCacheForVertexBuffer GetDecalVertexBufferCache(int index)
        {
            // TextureMap does not support a DecalVBO cache
            return null;
        }

        public virtual void AddDecalVertexBufferCache(IRenderCacheForVertexBuffer cache)
        {
            // TextureMap does not support a DecalVBO cache
        }

        IRenderCacheForIndexBuffer IRenderCacheContainer.GetIndexBufferCache()
        {
            // TextureMap does not support an IndexBuffer cache
            return null;
        }

        void IRenderCacheContainer.SetIndexBufferCache(IRenderCacheForIndexBuffer cache)
        {
            // TextureMap does not support an IndexBuffer cache
        }

        IRenderCacheForTexture IRenderCacheContainer.GetTextureCache()
        {
            return _texCache;
        }

        void IRenderCacheContainer.SetTextureCache(IRenderCacheForTexture cache)
        {
            _texCache = cache;
            // Listeners are told only when the cache is cleared to null; storing a new cache
            // raises nothing.
            if (cache == null && mRenderCacheDirtyEvent != null)
                mRenderCacheDirtyEvent(this, RenderCacheDirtyFlags.TextureContainerTextureCacheInvalidated);
        }

        IRenderCacheForGeometryDef IRenderCacheContainer.GetGeometryCache()
        {
            // TextureMap does not directly support a GeometryDefinition Cache
            return null;
        }

        void IRenderCacheContainer.SetGeometryCache(IRenderCacheForGeometryDef cache)
        {
            // TextureMap does not directly support a GeometryDefinition Cache
        }

        public IRenderCacheForProtein GetProteinCache()
		{
			return null;
		}

		public void SetProteinCache(IRenderCacheForProtein cache)
		{}

        void IRenderCacheContainer.InvalidateCache()
        {
            // The cache is cleared before the event is raised, so a handler that calls
            // GetTextureCache sees null.
            _texCache = null;
            if (mRenderCacheDirtyEvent != null)
                mRenderCacheDirtyEvent(this, RenderCacheDirtyFlags.TextureContainerTextureCacheInvalidated);
        }

        public event RenderCacheDirtyEventHandler OnCacheDirty
        {
            add { mRenderCacheDirtyEvent += value; }
            remove { mRenderCacheDirtyEvent -= value; }
        }
        #endregion //IRenderCacheContainer

        #region IStorageObjectCloneable

        public override void PrepareForCloning(ClonePreparationContext context)
        {
            // Registers the referenced image with the cloning context before the base object does
            // its own preparation.
            context.PrepareForCloning<ResourceImage>(mTexture);
            base.PrepareForCloning(context);
        }

        public override void PostPasteFixup(PasteContainerContext context)
        {
            // Fixes up the texture handle after a paste, then lets the base class fix up its own
            // state.
            context.PostPasteFixup<ResourceImage>(mTexture);
            base.PostPasteFixup(context);
        }
        #endregion //IStorageObjectCloneable
    }
}
