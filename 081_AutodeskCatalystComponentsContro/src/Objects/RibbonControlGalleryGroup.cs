/*
 * Ribbon control that groups gallery items and menu items in two collections. Both are created
 * with the control and exposed read-only, so callers fill the existing collections rather than
 * replace them.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlGalleryGroup : RibbonControl
    {
        RibbonControlGalleryItems mItems;
        RibbonControlMenuItems mMenuItems;

        internal RibbonControlGalleryGroup(string uniqueIdentifier)
            :
            base(uniqueIdentifier)
        {
            mItems = new RibbonControlGalleryItems();
            mMenuItems = new RibbonControlMenuItems();
        }       

        public RibbonControlGalleryItems Items
        {
            get { return mItems; }
        }

        public RibbonControlMenuItems MenuItems
        {
            get { return mMenuItems; }
        }
    }
}
