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

        /// <summary>
        /// The region's image in the highlight pass.
        /// </summary>
        public System.Drawing.Bitmap ImageForHighlight { get; set; }

        /// <summary>
        /// The colour that marks the region in the highlight image.
        /// </summary>
        public System.Drawing.Color RegionColor { get; set; }
    }
}
