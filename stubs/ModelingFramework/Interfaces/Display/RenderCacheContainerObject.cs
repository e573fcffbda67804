// Stand-in for the modelling framework: a stored document object that keeps the renderer's caches for it.
using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public abstract class RenderCacheContainerObject : StorageObject, IRenderCacheContainer
    {
        private IRenderCacheForTexture mTextureCache;
        private IRenderCacheForProtein mProteinCache;

        protected RenderCacheContainerObject(IStorageProvider provider)
            : base(provider)
        {
        }

        protected RenderCacheContainerObject(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public event RenderCacheDirtyEventHandler OnCacheDirty;

        public abstract RenderCacheContainerCapabilities CacheCapabilities { get; }

        public IRenderCacheContainer GetCacheContainer(RenderCacheContainerCapabilities cacheCapabilities)
        {
            return (cacheCapabilities & CacheCapabilities) == RenderCacheContainerCapabilities.None ? null : this;
        }

        public IRenderCacheForVertexBuffer GetFrontVertexBufferCache() { return null; }
        public void SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache) { }
        public IRenderCacheForVertexBuffer GetDecalVertexBufferCache(int index) { return null; }
        public void AddDecalVertexBufferCache(IRenderCacheForVertexBuffer cache) { }
        public IRenderCacheForIndexBuffer GetIndexBufferCache() { return null; }
        public void SetIndexBufferCache(IRenderCacheForIndexBuffer cache) { }
        public IRenderCacheForGeometryDef GetGeometryCache() { return null; }
        public void SetGeometryCache(IRenderCacheForGeometryDef cache) { }

        public IRenderCacheForTexture GetTextureCache()
        {
            return mTextureCache;
        }

        public void SetTextureCache(IRenderCacheForTexture cache)
        {
            mTextureCache = cache;
        }

        public IRenderCacheForProtein GetProteinCache()
        {
            return mProteinCache;
        }

        public void SetProteinCache(IRenderCacheForProtein cache)
        {
            mProteinCache = cache;
        }

        /// <summary>Drops the caches and tells the listeners.</summary>
        public void InvalidateCache()
        {
            mTextureCache = null;
            mProteinCache = null;
            if (OnCacheDirty != null)
            {
                OnCacheDirty(this, RenderCacheDirtyFlags.Dirty);
            }
        }
    }
}
