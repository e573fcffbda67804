// Stand-in for the modelling framework: told when a display object's caches are out of date.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public delegate void RenderCacheDirtyEventHandler(IRenderCacheContainer container, RenderCacheDirtyFlags flags);
}
