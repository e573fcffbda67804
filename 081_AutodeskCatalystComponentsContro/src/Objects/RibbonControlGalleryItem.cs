/*
 * Gallery item for a ribbon gallery, with nothing beyond RibbonControl; its internal constructor
 * allows creation only inside this assembly.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlGalleryItem : RibbonControl, IRibbonControlGalleryItem
    {
        internal RibbonControlGalleryItem(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
        }
    }
}
