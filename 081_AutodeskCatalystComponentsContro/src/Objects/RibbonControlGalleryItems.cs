/*
 * Typed collection of gallery items that only this assembly can create.
 */
namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlGalleryItems: Controls<RibbonControlGalleryItem>
    {
        internal RibbonControlGalleryItems()
        {
        }
    }
}
