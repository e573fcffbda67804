// Stand-in for the modelling framework: a request to drop some of the renderer caches of display nodes.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryDirtyCachesRequest : DisplayNodeGraphicsFactoryDirtyRequest
    {
        public DisplayNodeGraphicsFactoryDirtyCachesRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode, RenderCacheContainerCapabilities invalidatedCaches)
            : base(displayNode)
        {
            InvalidatedCaches = invalidatedCaches;
        }

        /// <summary>The caches a request names, as the caches they drop.</summary>
        public enum CacheTypes
        {
            IndexBufferCache = RenderCacheContainerCapabilities.IndexBuffer,
            RebuildIndices = RenderCacheContainerCapabilities.IndexBuffer,
            Payload = RenderCacheContainerCapabilities.AnyBuffer,
            GraphicsCache = RenderCacheContainerCapabilities.AnyBuffer | RenderCacheContainerCapabilities.Texture,
        }

        public DisplayNodeGraphicsFactoryDirtyCachesRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode, CacheTypes cacheTypes)
            : this(displayNode, (RenderCacheContainerCapabilities)cacheTypes)
        {
        }

        /// <summary>The caches to drop.</summary>
        public RenderCacheContainerCapabilities InvalidatedCaches { get; private set; }
    }
}
