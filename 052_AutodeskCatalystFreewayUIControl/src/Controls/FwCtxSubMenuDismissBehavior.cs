/*
 * Hides a submenu once the pointer leaves both its parent item and a margin around the submenu.
 * Begin subscribes to the application's mouse-move and hover-begin events, and End removes the
 * same handlers, so each Begin needs a matching End. Without the End call the handlers keep firing
 * after the menu is gone. Both events pass the pointer position to HideSubMenus, which acts only
 * when the display is a CtxMenuWindow.
 */
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls
{
    internal class FwCtxSubMenuDismissBehavior : HeadsUpDisplayBehavior
    {
        /// <summary>
        /// Margin in pixels added on every side of the submenu bounds before the outside test.
        /// </summary>
        protected int mBuffer;

        public FwCtxSubMenuDismissBehavior(HeadsUpDisplay headsUpDisplay, int buffer) : base(headsUpDisplay)
        {
            mBuffer = buffer;
        }

        public override void Begin()
        {
            var events = this.HeadsUpDisplay.Application.EventManager.MouseEvents;
            events.OnMouseEventMove += mouseEvents_OnMouseEventMove;
            events.OnMouseEventHoverBegin += mouseEvents_OnMouseEventHoverBegin;
        }

        public override void End()
        {
            var events = this.HeadsUpDisplay.Application.EventManager.MouseEvents;
            events.OnMouseEventMove -= mouseEvents_OnMouseEventMove;
            events.OnMouseEventHoverBegin -= mouseEvents_OnMouseEventHoverBegin;
        }

        void mouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            if (context != null)
            {
                var menu = this.HeadsUpDisplay as CtxMenuWindow;
                if (menu != null)
                {
                    HideSubMenus(context.MouseEventArgs.Location, menu);
                }
            }
        }


        void mouseEvents_OnMouseEventHoverBegin(MouseEventContext context)
        {
            if (context != null)
            {
                Point location, curLocation;
                curLocation = context.MouseEventArgs.Location;
                // Copies the pointer position into a new Point before the shared hide check.
                location = new Point(curLocation.X, curLocation.Y);

                var menu = this.HeadsUpDisplay as CtxMenuWindow;
                if (menu != null)
                {
                    HideSubMenus(location, menu);
                }
            }
        }

        /// <summary>
        /// With both a parent menu and a parent item, the submenu hides only when the pointer is
        /// outside the item's extents and also outside the padded bounds. With a parent menu but no
        /// parent item, it hides at once. A top-level menu with no parent menu is never hidden
        /// here.
        /// </summary>
        void HideSubMenus(Point curLocation, CtxMenuWindow menu)
        {
            if (menu != null)
            {
                var parentMenu = menu.Parent as CtxMenuWindow;
                var parentCtrl = menu.ParentMenuItem;
                if (parentCtrl != null && parentMenu != null)
                {
                    if (!parentCtrl.Extents.Contains(curLocation)
                        && IsOutsideArea(menu.Bounds, curLocation))
                    {
                        //HIDE YA
                        menu.Hide();
                    }
                }
                //We may have a parentMenu but there is no ParentCtrl (Mouse is going over the parent menu)
                else if (parentMenu != null && parentCtrl == null)
                {
                    menu.Hide();
                }
            }
        }

        /// <summary>
        /// Grows the rectangle by the buffer on each side. For example, area (100,50,200,80) with
        /// buffer 32 becomes (68,18,264,144), so point (70,20) counts as inside and returns false.
        /// Contains excludes the right and bottom edges, so x = 332 is outside.
        /// </summary>
        protected bool IsOutsideArea(Rectangle area, Point location)
        {
            Rectangle clipRect = new Rectangle(area.Location, area.Size);
            clipRect.X -= mBuffer;
            clipRect.Y -= mBuffer;
            clipRect.Width += mBuffer * 2;
            clipRect.Height += mBuffer * 2;
            return !clipRect.Contains(location);
        }
    }
}
