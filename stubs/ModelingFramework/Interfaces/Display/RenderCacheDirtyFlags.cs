// Stand-in for the modelling framework: which caches of a display object are out of date.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    [System.Flags] public enum RenderCacheDirtyFlags
    {
        None = 0,
        FrontVertexBuffer = 1,
        IndexBuffer = 2,
        Texture = 4,
        Dirty = FrontVertexBuffer | IndexBuffer | Texture,
        Geometry = FrontVertexBuffer | IndexBuffer,
        DIRTY_RENDERCACHE = FrontVertexBuffer,
        TextureContainerTextureCacheInvalidated = Texture,
    }
}
