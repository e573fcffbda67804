/*
 * Closes a texture menu when the user left-clicks outside it and outside any submenu open beneath
 * it. Begin attaches a click handler to the application's mouse events and End detaches it, so the
 * two calls come in pairs. A miss hides the menu, drops it from its window's heads-up displays and
 * redraws the document.
 */
using System;
using System.Drawing;
using User = System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Handler for a context menu when the user clicks outside those context sub menu.
    /// </summary>
    public class CloseOnLMBCBehavior : HeadsUpDisplayBehavior
    {
        public CloseOnLMBCBehavior(TextureMenu headsUpDisplay): base(headsUpDisplay)
		{
		}

		#region Override

		public override void Begin()
		{
			MouseEvents events = HeadsUpDisplay.Application.EventManager.MouseEvents;
			events.OnMouseEventClick += new MouseEventContextHandler(mouseEvents_OnMouseEventClick);
		}

		public override void End()
		{
			MouseEvents events = HeadsUpDisplay.Application.EventManager.MouseEvents;
			// A new delegate for the same instance method compares equal, so this detaches the
			// handler added in Begin.
			events.OnMouseEventClick -= new MouseEventContextHandler(mouseEvents_OnMouseEventClick);
		}

		#endregion Override

		private bool IsOnMenu(TextureMenu m, Point hit)
		{
			if (m == null)
			{
				return false;
			}
			if (m.Bounds.Contains(hit))
			{
				return true;
			}

			if (m.ControlView != null)
			{
				foreach (Control ctrl in m.ControlView)
				{
					ContextMenuItem ctxItem = ctrl as ContextMenuItem;
					if (ctxItem != null && ctxItem.SubMenu != null && ctxItem.SubMenu.IsShowing())
					{
						// Only the first showing submenu is followed, and its answer is returned
						// without checking later items.
						return IsOnMenu(ctxItem.SubMenu as TextureMenu, hit);
					}
				}
			}

			return false;
		}

		void mouseEvents_OnMouseEventClick(MouseEventContext context)
		{
            // Right and middle clicks never close the menu.
            if (context.MouseEventArgs.Button != User.MouseButtons.Left)
			{
				return;
			}

			bool hide = !IsOnMenu(base.HeadsUpDisplay as TextureMenu, context.MouseEventArgs.Location);

			if (hide)
			{
				// Hide at the end in case any event is interrupted by this context menu closing.
				Document doc = HeadsUpDisplay.Document;
				HeadsUpDisplay.Hide();
				HeadsUpDisplay.Window.HeadsUpDisplays.Remove(HeadsUpDisplay);
                // The redraw makes the removed menu disappear from the view.
                doc.Draw();
			}
		}
    }
}
