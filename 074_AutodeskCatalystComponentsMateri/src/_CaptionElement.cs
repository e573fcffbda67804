/*
 * Base for items placed in a button caption. Each item has margins, a size reported by its
 * subclass, and a display list item that is built lazily and cached until invalidated.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Texture = Autodesk.Catalyst.Components.Display.Common.Texture;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    internal abstract class CaptionElement
    {
        private Margins mMagrins = new Margins(3, 3, 0, 0);
        /// <summary>
        /// Cached result of MakeDisplayListItem; null means the item must be rebuilt on the next
        /// GetDisplayListItem call.
        /// </summary>
        private DisplayListItem mDisplayListItem;
        protected System.Drawing.Point mLocation;
        /// <summary>
        /// Raised by SetLocation, read and cleared by subclasses inside MakeDisplayListItem so that
        /// mLocation is applied only once.
        /// </summary>
        protected bool mUpdateLocation;

        public CaptionElement(Document d)
        {
            Document = d;
        }

        public Margins Margins
        {
            get { return mMagrins; }
        }

        public Document Document { get; set; }

        public virtual void Invalidate()
        {
            mDisplayListItem = null;
        }

        public abstract System.Drawing.Size GetSize();

        protected abstract DisplayListItem MakeDisplayListItem();

        public DisplayListItem GetDisplayListItem()
        {
            if (mDisplayListItem == null)
            {
                mDisplayListItem = MakeDisplayListItem();
            }

            return mDisplayListItem;
        }

        public void SetLocation(System.Drawing.Point value)
        {
            // Storing the point, raising the flag and dropping the cached item together make the
            // next GetDisplayListItem rebuild the item at the new position.
            mLocation = value;
            mUpdateLocation = true;
            Invalidate();
        }
    }
}
