/*
 * Marking menu for use while a command is running, adding OK and Cancel entries on top of the
 * circular menu. Definitions mark these entries by item type; they get resource icons and
 * localized labels, and their positions are remembered. Choosing either one only calls ChooseItem
 * and skips the command execution done by the base class. Tooltips for them are built here as
 * well, and all other entries use the base behaviour.
 */
using System.Drawing;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Components.MarkingMenuLink;
using Autodesk.Catalyst.Components.OverlayControls.MarkingMenu;
using MarkingMenuRes = Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties.MarkingMenuRes;
using MarkingMenuNames = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.MarkingMenuNames;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Properties;

namespace Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu
{
	public class FwCmdMarkingMenu : FwCircularMarkingMenu
	{
		/// <summary>
		/// Default positions apply when the definitions contain no OK or Cancel entry. Matching is
		/// by tag, so entries at these positions are still treated as OK and Cancel.
		/// </summary>
		Position mOKPosition = Position.Position6;
		Position mCancelPosition = Position.Position2;

		public FwCmdMarkingMenu(
			Autodesk.Catalyst.Components.Framework.Objects.Application application, string id, MarkingMenuIterator menuItr)
			: base(application, id, menuItr)
		{
            mUniqueIdentifier = id;
		}

        #region CommandEvents
        public void CommandEventSink(object sender, SupportMMCmdEventArgs cmdEventArgs)
        {
            switch (cmdEventArgs.mContext)
            {
                case SupportMMCmdEventArgs.Context.Step1:
                    break;
                case SupportMMCmdEventArgs.Context.Step2:
                    break;
                case SupportMMCmdEventArgs.Context.Step3:
                    break;
                case SupportMMCmdEventArgs.Context.Step4:
                    break;
                case SupportMMCmdEventArgs.Context.Step5:
                    break;
            }
        }

        #endregion

		/// <summary>
		/// OK and Cancel entries replace the supplied text and icon with a 16x16 resource icon and
		/// a localized label. They call the four-argument overload directly, bypassing the
		/// context-menu position check in the parent AddItem. Every other type goes through the
		/// parent's five-argument path.
		/// </summary>
		protected override void AddItem(
			Position position, 
			string text, 
			string cmdId, 
			Bitmap icon,
            string itemType)
		{
			if (itemType == "CommandOK")
			{
                mOKPosition = position;
                icon = ImageCacheManager.GetImageFromIcon(FreewayResource.IconOK16, new Size(16, 16));
                base.AddItem(position, MarkingMenuRes.IDS_Label_OK, icon, cmdId);
			}
			else if (itemType == "CommandCancel")
			{
                mCancelPosition = position;
                icon = ImageCacheManager.GetImageFromIcon(FreewayResource.IconCancel16, new Size(16, 16));
                base.AddItem(position, MarkingMenuRes.IDS_Label_Cancel, icon, cmdId);
			}
			else
                base.AddItem(position, text, cmdId, icon, itemType);
		}

		/// <summary>
		/// An item's tag is compared with the integer value of the stored positions. A null item is
		/// ignored entirely, and OK or Cancel picks need no active document because they never
		/// reach the parent's document check.
		/// </summary>
		public override void itemChosen(MarkingMenuItemMgd item)
		{
			if (item != null)
			{
				if (item.GetTag() == (int)mOKPosition ||
                    item.GetTag() == (int)mCancelPosition)
				{
					ChooseItem(item);
				}
				else
					base.itemChosen(item);
			}
		}

        /// <summary>
        /// OK shows the select-item tooltip set, while Cancel's tooltips are keyed by the item's
        /// own value.
        /// </summary>
        public override bool showItemToolTip(MarkingMenuItemMgd item, int x, int y)
        {
            if (item.Tag() == (int)mOKPosition)
            {
                mTooltips = new ToolTips(MarkingMenuNames.SelectItem);
                mTooltips.Show();
            }
            else if (item.Tag() == (int)mCancelPosition)
            {
                mTooltips = new ToolTips(item.Value());
                mTooltips.Show();
            }
            else
            {
                return base.showItemToolTip(item, x, y);
            }
            return true;
        }
	}
}
