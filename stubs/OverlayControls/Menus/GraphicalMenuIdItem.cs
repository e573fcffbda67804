// Stand-in for the framework's overlay controls: an item of a graphical menu known by its id.
// Its area is the part of the menu's regions image painted in its region colour; it reports the
// pointer coming over it, a left button going down on it and a click to its OnEvent listeners.
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalMenuIdItem : GraphicalMenuItem
    {
        public GraphicalMenuIdItem(HeadsUpDisplay headsUpDisplay, string id)
            : base(headsUpDisplay)
        {
            Id = id;
            UniqueIdentifier = id;
        }

        public string Id { get; private set; }

        /// <summary>The image drawn for the item while the pointer is over it.</summary>
        public Bitmap ImageForHighlight { get; set; }

        /// <summary>The colour of the item's area in the menu's regions image.</summary>
        public Color RegionColor { get; set; }

        public event EventHandler OnEvent;

        public override void OnHighlightBegin(PathedObject pathToObject)
        {
            base.OnHighlightBegin(pathToObject);
            FireEvent(HUDItemArgs.Context.MouseEnter);
        }

        public override void OnHighlightEnd(PathedObject pathToObject)
        {
            base.OnHighlightEnd(pathToObject);
            FireEvent(HUDItemArgs.Context.MouseLeave);
        }

        public override void OnMouseEventDown(MouseEventContext context)
        {
            if (context.MouseEventArgs.Button == MouseButtons.Left)
                FireEvent(HUDItemArgs.Context.MouseButtonDownLeft);
        }

        public override void OnClick(PathedObject pathToObject)
        {
            FireEvent(HUDItemArgs.Context.HandleMouseClick);
        }

        private void FireEvent(HUDItemArgs.Context context)
        {
            if (OnEvent != null)
                OnEvent(this, new HUDItemArgs(context));
        }
    }
}
