// Stand-in for the modelling framework: a display object holding renderer caches.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderCacheContainer
    {
        RenderCacheContainerCapabilities CacheCapabilities { get; }
        IRenderCacheContainer GetCacheContainer(RenderCacheContainerCapabilities cacheCapabilities);
        IRenderCacheForVertexBuffer GetFrontVertexBufferCache();
        void SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache);
        IRenderCacheForVertexBuffer GetDecalVertexBufferCache(int index);
        void AddDecalVertexBufferCache(IRenderCacheForVertexBuffer cache);
        IRenderCacheForIndexBuffer GetIndexBufferCache();
        void SetIndexBufferCache(IRenderCacheForIndexBuffer cache);
        IRenderCacheForTexture GetTextureCache();
        void SetTextureCache(IRenderCacheForTexture cache);
        IRenderCacheForProtein GetProteinCache();
        void SetProteinCache(IRenderCacheForProtein cache);
        IRenderCacheForGeometryDef GetGeometryCache();
        void SetGeometryCache(IRenderCacheForGeometryDef cache);
        void InvalidateCache();
        event RenderCacheDirtyEventHandler OnCacheDirty;
    }
}
