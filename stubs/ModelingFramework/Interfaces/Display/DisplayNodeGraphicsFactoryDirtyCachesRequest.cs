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

        /// <summary>The caches to drop.</summary>
        public RenderCacheContainerCapabilities InvalidatedCaches { get; private set; }
    }
}
