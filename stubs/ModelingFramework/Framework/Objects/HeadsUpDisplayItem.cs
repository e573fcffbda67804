// Stand-in for the modelling framework: an item of a heads-up display (a button, a slider, a menu
// entry) that can be hit, highlighted and clicked.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class HeadsUpDisplayItem
    {
        protected HeadsUpDisplayItem(HeadsUpDisplay headsUpDisplay)
        {
            HeadsUpDisplay = headsUpDisplay;
        }

        public HeadsUpDisplay HeadsUpDisplay { get; private set; }

        public string UniqueIdentifier { get; set; }

        public virtual bool IsSelectable
        {
            get { return true; }
        }

        public virtual void Draw(HeadsUpDisplayDrawContext context)
        {
        }

        public virtual void OnClick(PathedObject pathToObject)
        {
        }

        /// <summary>The pointer came over the item: it becomes its display's active item.</summary>
        public virtual void OnHighlightBegin(PathedObject pathToObject)
        {
            HeadsUpDisplay.ActiveItem = this;
        }

        public virtual void OnHighlightEnd(PathedObject pathToObject)
        {
            if (HeadsUpDisplay.ActiveItem == this)
                HeadsUpDisplay.ActiveItem = null;
        }

        public virtual void OnMouseEventDown(MouseEventContext context)
        {
        }

        public virtual void OnMouseEventUp(MouseEventContext context)
        {
        }

        public virtual void OnMouseEventClick(MouseEventContext context)
        {
        }

        public virtual void OnMouseEventDoubleClick(MouseEventContext context)
        {
        }

        /// <summary>The cursor shown over the item; null keeps the window's cursor.</summary>
        public virtual System.Windows.Forms.Cursor Cursor
        {
            get { return null; }
        }
    }
}
