using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Overlay region for the browser panel; behaviour comes from HeadsUpDisplayItem.
    /// </summary>
    public class BrowserRegion : HeadsUpDisplayItem
    {
        /// <summary>
        /// Binds the region to its owning overlay.
        /// </summary>
        public BrowserRegion(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }
    }
}
