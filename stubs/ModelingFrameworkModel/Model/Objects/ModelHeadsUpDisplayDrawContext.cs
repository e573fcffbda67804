// Stand-in for the modelling framework's model layer: a heads-up display's draw into a model window.
// Displays push and pop display attributes around what they draw; what they draw (sprites, display
// lists) is kept, in order, for the window's renderer.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using DisplayAttribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;
using DisplayAttributes = Autodesk.Catalyst.Components.Display.Attributes.Attributes;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelHeadsUpDisplayDrawContext : HeadsUpDisplayDrawContext
    {
        private readonly Stack<DisplayAttributes> mAttributes = new Stack<DisplayAttributes>();
        private readonly List<DisplayListItem> mDrawn = new List<DisplayListItem>();

        public ModelHeadsUpDisplayDrawContext(ModelWindow modelWindow)
            : base(modelWindow)
        {
            ModelWindow = modelWindow;
        }

        public ModelWindow ModelWindow { get; private set; }

        private readonly Stack<HeadsUpDisplayItem> mHitTestItems = new Stack<HeadsUpDisplayItem>();

        /// <summary>The item what is drawn now stands for when it is hit (the last pushed), or null.</summary>
        public HeadsUpDisplayItem HitTestItem
        {
            get { return mHitTestItems.Count == 0 ? null : mHitTestItems.Peek(); }
        }

        public void PushHitTestItem(HeadsUpDisplayItem item)
        {
            mHitTestItems.Push(item);
        }

        public void PopHitTestItem()
        {
            mHitTestItems.Pop();
        }

        /// <summary>Draws the item, at full opacity while it is its display's active item.</summary>
        public void DrawOpaqueIfActive(HeadsUpDisplayItem item)
        {
            bool active = item.HeadsUpDisplay != null && item.HeadsUpDisplay.ActiveItem == item;
            if (active)
                PushAttribute(new Autodesk.Catalyst.Components.Display.Attributes.OpacityAttribute(1f));
            item.Draw(this);
            if (active)
                PopAttribute();
        }

        /// <summary>The attributes in effect: those pushed so far, the last pushed winning.</summary>
        public DisplayAttributes PeekAttribute
        {
            get { return mAttributes.Count == 0 ? new DisplayAttributes() : mAttributes.Peek(); }
        }

        public void PushAttribute(DisplayAttribute attribute)
        {
            DisplayAttributes attributes = new DisplayAttributes(PeekAttribute);
            attributes.Add(attribute);
            mAttributes.Push(attributes);
        }

        public void PopAttribute()
        {
            mAttributes.Pop();
        }

        /// <summary>What has been drawn, in order.</summary>
        public IList<DisplayListItem> Drawn
        {
            get { return mDrawn; }
        }

        /// <summary>Draws a sprite (or other geometry) with the attributes in effect.</summary>
        public void Draw(Autodesk.Catalyst.Components.Display.Geometry.Geometry geometry)
        {
            DisplayListItem item = new DisplayListItem(geometry);
            item.Attributes = PeekAttribute;
            mDrawn.Add(item);
        }

        /// <summary>Draws a display list.</summary>
        public void Draw(DisplayList displayList)
        {
            if (displayList != null)
                mDrawn.AddRange(displayList);
        }
    }
}
