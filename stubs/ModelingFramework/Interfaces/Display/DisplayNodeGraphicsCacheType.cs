// Stand-in for the modelling framework: the renderer caches a display node's graphics can hold.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public static class DisplayNodeGraphicsCacheType
    {
        public const RenderCacheContainerCapabilities VERTEX_BUFFER = RenderCacheContainerCapabilities.VertexBuffer;
        public const RenderCacheContainerCapabilities INDEX_BUFFER = RenderCacheContainerCapabilities.IndexBuffer;
        public const RenderCacheContainerCapabilities TEXTURE = RenderCacheContainerCapabilities.Texture;
        public const RenderCacheContainerCapabilities PROTEIN = RenderCacheContainerCapabilities.Protein;
    }
}
