// Stand-in for the modeller's command layer: a gallery input's event (the item chosen).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GalleryCommandEventArgs : CommandStateEventArgs
    {
        public GalleryItemData mSelectedGalleryItem;
    }
}
