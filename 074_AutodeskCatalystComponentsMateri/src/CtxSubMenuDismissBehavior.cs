/*
 * Keeps an open context submenu visible only while the mouse stays near it, and hides it
 * otherwise. Begin subscribes to mouse move and hover-begin events and End removes both handlers,
 * so the two calls must be paired. On either event, if the attached heads-up display is a
 * CtxMenuWindow, HideSubMenus checks the cursor against the item that opened the menu and against
 * the menu bounds widened by mBuffer.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using System.Drawing;

namespace Autodesk.Catalyst.Components.MaterialSelector {
    class CtxSubMenuDismissBehavior : HeadsUpDisplayBehavior {

        /// <summary>
        /// Padding in pixels added on every side of the menu bounds before the cursor counts as
        /// having left it; a negative value shrinks the area instead.
        /// </summary>
        protected int mBuffer;

        public CtxSubMenuDismissBehavior(HeadsUpDisplay headsUpDisplay, int buffer) : base(headsUpDisplay) {
            mBuffer = buffer;
        }

        public override void Begin () {
            MouseEvents mouseEvents = HeadsUpDisplay.Application.EventManager.MouseEvents;
            mouseEvents.OnMouseEventMove += new MouseEventContextHandler (mouseEvents_OnMouseEventMove);
            mouseEvents.OnMouseEventHoverBegin += new MouseEventContextHandler (mouseEvents_OnMouseEventHoverBegin);
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method, so End undoes exactly what Begin added.
        /// </summary>
        public override void End () {
            MouseEvents mouseEvents = HeadsUpDisplay.Application.EventManager.MouseEvents;
            mouseEvents.OnMouseEventMove -= new MouseEventContextHandler (mouseEvents_OnMouseEventMove);
            mouseEvents.OnMouseEventHoverBegin -= new MouseEventContextHandler (mouseEvents_OnMouseEventHoverBegin);
        }

        private void mouseEvents_OnMouseEventMove (MouseEventContext context) {
            if (context != null) {
                var menu = HeadsUpDisplay as CtxMenuWindow;
                if (menu != null) {
                    HideSubMenus (context.MouseEventArgs.Location, menu);
                }
            }
        }

        private void mouseEvents_OnMouseEventHoverBegin (MouseEventContext context) {
            if (context != null) {
                Point location = context.MouseEventArgs.Location;
                var pointOnWorldPlane = new Point (location.X, context.MouseEventArgs.Location.Y);

                var menu = HeadsUpDisplay as CtxMenuWindow;
                if (menu != null) {
                    HideSubMenus (pointOnWorldPlane, menu);
                }
            }
        }

        private void HideSubMenus(Point curLocation, CtxMenuWindow menu) {
            // A menu with no active item, or one whose own submenu is open, is left alone, so a
            // menu stays visible while its child is shown.
            if (menu != null && menu.ActiveItem != null && !menu.IsShowingSubMenu ()) {
                var parentMenu = menu.Parent as CtxMenuWindow;
                var ctxMenuParentItem = menu.ParentMenuItem;

                if (ctxMenuParentItem != null && parentMenu != null) {
                    if (ctxMenuParentItem.Extents.Contains (curLocation) == false) {
                        if (IsOutsideArea (menu.Bounds, curLocation)) {
                            menu.Hide ();
                        }
                    }
                } else if (parentMenu != null && ctxMenuParentItem == null) {
                    menu.Hide ();
                }
            }
        }

        /// <summary>
        /// Example: bounds (100,50,200,120) with mBuffer 5 become (95,45,210,130), so (94,60) is
        /// outside and (300,60) is inside; Rectangle.Contains excludes the right and bottom edges,
        /// so X 305 counts as outside.
        /// </summary>
        protected bool IsOutsideArea (Rectangle area, Point location) {
            var paddedArea = new Rectangle (area.Location, area.Size);
            paddedArea.X -= mBuffer;
            paddedArea.Y -= mBuffer;
            paddedArea.Width += mBuffer*2;
            paddedArea.Height += mBuffer*2;
            return paddedArea.Contains (location) == false;
        }
    }
}
