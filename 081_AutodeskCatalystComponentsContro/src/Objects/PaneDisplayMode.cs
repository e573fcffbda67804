using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Defines the display mode between pages displayed in a project panel region.
    /// </summary>
    public enum PaneDisplayMode
    {
        /// <summary>
        /// The pane is hidden.
        /// </summary>
        None,
        /// <summary>
        /// All the pages are displayed as a list.
        /// </summary>
        List,
        /// <summary>
        /// All the pages are displayed as thumbnails.
        /// </summary>
        Thumbnail
    }

}
