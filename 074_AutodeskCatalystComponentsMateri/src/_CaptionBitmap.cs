/*
 * Caption element that draws a bitmap as an image sprite, sized to the bitmap's pixel dimensions.
 */
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Texture = Autodesk.Catalyst.Components.Display.Common.Texture;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    internal class CaptionBitmap : CaptionElement
    {
        private Bitmap mBitmap;
        private ImageSprite mImageSprite;
        public Bitmap Bitmap
        {
            get { return mBitmap; }
        }

        public CaptionBitmap(Document d, Bitmap bitmap) : base(d)
        {
            mBitmap = bitmap;
            var texture = new Texture(GlobalStorageProvider.Instance, mBitmap);
            mImageSprite = new ImageSprite(GlobalStorageProvider.Instance, texture);
        }

        public override System.Drawing.Size GetSize()
        {
            System.Drawing.Size s = System.Drawing.Size.Empty;
            // A null bitmap gives an empty size, so it adds nothing to the caption's width or
            // height.
            if (mBitmap != null)
            {
                s = mBitmap.Size;
            }
            return s;
        }

        protected override DisplayListItem MakeDisplayListItem()
        {
            if (mBitmap != null)
            {
                if (mUpdateLocation)
                {
                    // Only the sprite's top-left corner moves to the laid-out point; its existing
                    // extent size is kept. Clearing the flag applies the move once per SetLocation
                    // call.
                    mImageSprite.Extents = new Rectangle(mLocation, mImageSprite.Extents.Size);
                    mUpdateLocation = false;
                }
                return new DisplayListItem(mImageSprite);
            }
            // Without a bitmap no item is produced, and ButtonCaption leaves it out of its list.
            return null;
        }
    }
}
