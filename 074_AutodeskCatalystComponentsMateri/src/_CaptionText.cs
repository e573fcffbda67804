/*
 * Caption element that draws a text object, measuring it with the renderer of the document's
 * default model window.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    internal class CaptionText : CaptionElement
    {
        private Text mTxt;
        /// <summary>
        /// The text is measured once on first use, and the stored size is reused even if the text
        /// changes later.
        /// </summary>
        private System.Drawing.Size? mTxtSize;

        public CaptionText(Document d, Text txt) : base(d)
        {
            mTxt = txt;
        }

        public override System.Drawing.Size GetSize()
        {
            if (!mTxtSize.HasValue && mTxt != null)
            {
                // Measuring needs the document's default window to be a ModelWindow.
                ModelWindow modelWindow = Document.DefaultWindow as ModelWindow;
                var size = modelWindow.Renderer.ComputeSize(mTxt).Size;
                mTxtSize = size;
            }

            return mTxtSize.Value;
        }

        protected override DisplayListItem MakeDisplayListItem()
        {
            if (mUpdateLocation)
            {
                // The text object is moved in place to the laid-out point with a Z of 0, and the
                // same object is wrapped in every new item.
                mTxt.Position = new Point3d(mLocation.X, mLocation.Y, 0);
                mUpdateLocation = false;
            }
            return new DisplayListItem(mTxt);
        }
    }
}
