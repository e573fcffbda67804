// Stand-in for the modelling framework: which caches a display object can hold.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    [System.Flags] public enum RenderCacheContainerCapabilities
    {
        None = 0,
        VertexBuffer = 1,
        IndexBuffer = 2,
        AnyBuffer = VertexBuffer | IndexBuffer,
        Texture = 4,
        Protein = 8,
        GeometryDef = 16,
        All = AnyBuffer | Texture | Protein | GeometryDef,
        Geometry = AnyBuffer,
        VERTEX_BUFFER_CACHING = VertexBuffer,
        TextureMapCacheContainer = Texture,
    }
}
