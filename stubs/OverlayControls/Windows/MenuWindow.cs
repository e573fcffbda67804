// Stand-in for the framework's overlay controls: a menu shown over a document's window. Its entries
// are kept in its control view, laid out one under the other from its corner; a menu may be opened
// from an entry of a parent menu.
using System.Drawing;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Control = Autodesk.Catalyst.Components.OverlayControls.Controls.Control;
using ViewWindow = Autodesk.Catalyst.Components.Framework.Objects.Window;

namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public abstract class MenuWindow : Window
    {
        private readonly Frame mFrame = new Frame();
        private readonly ControlView mControlView = new ControlView();
        protected Point mLocation;

        protected MenuWindow(Rectangle rectangle, ViewWindow window, MenuWindowLocationAnchor anchor)
            : base(Framework.Objects.Application.ApplicationInstance)
        {
            Window = window;
            Document = Application.ActiveDocument;
            mLocation = rectangle.Location;
            Bounds = new Rectangle(mLocation, Size.Empty);
            mControlView.Extents = Bounds;
        }

        public Frame Frame
        {
            get { return mFrame; }
        }

        public FrameElement Background { get; set; }

        public FrameElement Banner { get; set; }

        public ControlView ControlView
        {
            get { return mControlView; }
        }

        /// <summary>The entry of the parent menu this menu was opened from, or null.</summary>
        public ContextMenuItem ParentMenuItem { get; set; }

        /// <summary>How much of the menu is shown (1 = all of it).</summary>
        public float VisiblePortion { get; set; }

        public virtual void Show(Rectangle additionalSafeArea)
        {
            Show();
        }

        /// <summary>Places the entries from the menu's corner and sizes the menu around them.</summary>
        public void LayoutRibbonControls()
        {
            mControlView.Extents = new Rectangle(mLocation, mControlView.Extents.Size);
            Size size = mControlView.PerformLayout();
            Bounds = new Rectangle(mLocation, size);
            mControlView.Extents = Bounds;
        }

        /// <summary>The entry at the point of the window, or null.</summary>
        public HeadsUpDisplayItem HitTest(Point point)
        {
            foreach (Control control in mControlView)
                if (control != null && control.ItemHitTest(point))
                    return control;
            return null;
        }

        /// <summary>Makes the menu's entries from ribbon controls.</summary>
        public void SetRibbonControls(RibbonControls ribbonControls)
        {
            foreach (RibbonControl ribbonControl in ribbonControls)
            {
                ContextMenuItem item = CreateMenuItem(ribbonControl, this);
                if (item != null)
                    mControlView.Add(item);
            }
            LayoutRibbonControls();
        }

        protected virtual ContextMenuItem CreateMenuItem(RibbonControl ribbonControl, HeadsUpDisplay headsUpDisplay)
        {
            RibbonControlButton button = ribbonControl as RibbonControlButton;
            return button != null ? new ContextMenuItemButton(headsUpDisplay, button) : new ContextMenuItem(headsUpDisplay, ribbonControl);
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            PushDefaultAttributes(context);
            foreach (Control control in mControlView)
                if (control != null)
                    control.Draw(context);
            PopDefaultAttributes(context);
            base.Draw(context);
        }
    }
}
