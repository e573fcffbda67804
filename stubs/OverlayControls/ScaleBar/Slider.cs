// Stand-in for the framework's overlay controls: a slider item of a heads-up display, drawn as its
// image (the highlight image while it is the display's active item). While advised it hears the
// selection's drags, which move it.
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public class Slider : Control
    {
        protected bool mIsDragging;
        protected int mOldCursorPos;

        public Slider(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public Bitmap ImageDefault { get; set; }

        public Bitmap ImageForHighlight { get; set; }

        public Rectangle Bounds
        {
            get { return Extents; }
            set { Extents = value; }
        }

        public virtual void UpdateBounds()
        {
        }

        protected void Advise()
        {
            SelectionEvents events = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            events.OnSelectionEventDragBegin += OnSelectionEventDragBegin;
            events.OnSelectionEventDragMove += OnSelectionEventDragMove;
            events.OnSelectionEventDragEnd += OnSelectionEventDragEnd;
        }

        protected void UnAdvise()
        {
            SelectionEvents events = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            events.OnSelectionEventDragBegin -= OnSelectionEventDragBegin;
            events.OnSelectionEventDragMove -= OnSelectionEventDragMove;
            events.OnSelectionEventDragEnd -= OnSelectionEventDragEnd;
        }

        protected virtual void OnSelectionEventDragBegin(DragEventContext context)
        {
        }

        protected virtual void OnSelectionEventDragMove(DragEventContext context)
        {
        }

        protected virtual void OnSelectionEventDragEnd(DragEventEndContext context)
        {
            mIsDragging = false;
        }

        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            Bitmap image = HeadsUpDisplay.ActiveItem == this ? ImageForHighlight : ImageDefault;
            if (image == null)
                return null;
            ImageSprite sprite = new ImageSprite(GlobalStorageProvider.Instance, image);
            sprite.Extents = Bounds;
            DisplayList list = new DisplayList(modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);
            DisplayListItem item = new DisplayListItem(sprite);
            item.Attributes = modelDrawContext.PeekAttribute;
            list.Add(item);
            return list;
        }
    }
}
