// Stand-in for the modeller's command layer: a gallery input (a row of items, each a text, an image
// and a tag, one selected); choosing an item goes to the interactor.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GalleryCommandState : FreewayCommandState
    {
        private readonly List<GalleryItemData> mItems = new List<GalleryItemData>();

        public GalleryCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>The width of the gallery control, in pixels.</summary>
        public int Width { get; set; }

        public List<GalleryItemData> Items
        {
            get { return mItems; }
        }

        public GalleryItemData SelectedGalleryItem { get; private set; }

        public void AddGalleryItem(string text, Image image, object tag)
        {
            mItems.Add(new GalleryItemData(text, image, tag));
        }

        /// <summary>Replaces the items (the selection is cleared).</summary>
        public void ResetGalleryItems(List<GalleryItemData> items)
        {
            mItems.Clear();
            mItems.AddRange(items);
            SelectedGalleryItem = null;
        }

        /// <summary>Shows the first item with the text as selected (no event).</summary>
        public void SetSelectedItemByText(string text)
        {
            SelectedGalleryItem = mItems.Find(item => item.Text == text);
        }

        /// <summary>Shows the first item with the tag as selected (no event).</summary>
        public void SetSelectedItemByTag(object tag)
        {
            SelectedGalleryItem = mItems.Find(item => Equals(item.Tag, tag));
        }

        /// <summary>The user chooses an item.</summary>
        public void ChooseItem(GalleryItemData item)
        {
            SelectedGalleryItem = item;
            GalleryCommandEventArgs args = new GalleryCommandEventArgs();
            args.mSelectedGalleryItem = item;
            Fire(args);
        }
    }
}
