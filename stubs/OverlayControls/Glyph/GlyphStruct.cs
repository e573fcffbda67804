// Stand-in for the framework's overlay controls: what a glyph is made from (its id, the handle's
// default, highlight and region images, where it sits in the model, an icon and its fly-out items).
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public class GlyphStruct
    {
        protected Bitmap mIcon;

        private readonly List<GlyphFlyoutMenuItemStruct> mFlyoutItems = new List<GlyphFlyoutMenuItemStruct>();

        public GlyphStruct(string id, Bitmap hdlDefaultImg, Bitmap hdlHighlightImg, Bitmap hdlRegionImg, Point3d position3d)
        {
            ID = id;
            HdlDefaultImg = hdlDefaultImg;
            HdlHighlightImg = hdlHighlightImg;
            HdlRegionImg = hdlRegionImg;
            Position3d = position3d;
        }

        public string ID { get; set; }

        public Bitmap HdlDefaultImg { get; set; }

        public Bitmap HdlHighlightImg { get; set; }

        public Bitmap HdlRegionImg { get; set; }

        public Point3d Position3d { get; set; }

        public Bitmap Icon
        {
            get { return mIcon; }
            set { mIcon = value; }
        }

        public List<GlyphFlyoutMenuItemStruct> FlyoutItems
        {
            get { return mFlyoutItems; }
        }

        public int NumFOutMenus
        {
            get { return mFlyoutItems.Count; }
        }

        /// <summary>Adds a fly-out item at the index, or at the end for a negative index.</summary>
        public void AddMenuItem(GlyphFlyoutMenuItemStruct item, int index)
        {
            if (index < 0 || index > mFlyoutItems.Count)
                mFlyoutItems.Add(item);
            else
                mFlyoutItems.Insert(index, item);
        }

        /// <summary>Adds a fly-out item at the end.</summary>
        public void AddMenuItem(GlyphFlyoutMenuItemStruct item)
        {
            AddMenuItem(item, -1);
        }

        /// <summary>The glyph's id (the callers use both names).</summary>
        public string UniqueIdentifier
        {
            get { return ID; }
        }
    }
}
