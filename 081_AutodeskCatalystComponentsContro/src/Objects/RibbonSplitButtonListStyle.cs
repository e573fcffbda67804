using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Defines how the split list button items display.
    /// </summary>
    public enum RibbonSplitButtonListStyle
    {
        /// <summary>
        /// Defines that list items should display as small icon.
        /// </summary>
        Icon,
        /// <summary>
        /// Defines that list items should display as a list.
        /// </summary>
        List,
        /// <summary>
        /// Defines that list items should display as descriptive.
        /// </summary>
        Descriptive,
        ListImage,
        IconsWithLabel,
        IconActionText,
        IconActionTextDescription,
        ImageAndTextVertical,
        Dropdown
    }
}
