/*
 * Builds a circular marking menu from an iterator over menu definitions and runs whatever the user
 * picks. BuildItems gives each entry a caption and icon. These come from the ribbon control bound
 * to the command of the same name, or from resource labels for the cancel, repeat-last and
 * context-menu entries. AddItem records where the context-menu entry sits, and BuildItems adds an
 * overflow menu only when that entry exists. itemChosen executes the picked command, repeats the
 * last command, or deletes a sketch constraint looked up by hash code, tagging each command with
 * its invocation method only while it runs. The undo tooltip shows the undo shortcut and the name
 * of the unit that undo would reverse, and OnPreShow syncs the undo and select entries' enabled
 * state just before display.
 */
using System.Windows.Forms;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Commands.Base;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Components.MarkingMenuLink;
using Autodesk.Catalyst.Components.OverlayControls.MarkingMenu;
using MarkingMenuRes = Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties.MarkingMenuRes;
using ToolTip = Autodesk.Catalyst.Components.Controls.Objects.FullToolTip;
using System;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.Interfaces.AppComponent;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Commands.Base;
using FreewayGridWindow = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayGridWindow;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using MarkingMenuNames = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.MarkingMenuNames;
using CommandItemValues = Autodesk.Catalyst.Components.Interfaces.Names.Commands;
using FreewayRibbonGallery = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayRibbonGallery;
using FreewayRibbonTab = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayRibbonTab;
using FreewayRibbonTabGroup = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayRibbonTabGroup;

using ApplicationColorScheme = Autodesk.Catalyst.Components.Framework.Objects.Core.Singletons.Enums.ApplicationColorScheme;
using System.Drawing;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties;
using Autodesk.Catalyst.Freeway.Components.Application.Objects;
using Names2 = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.PlugIns.ACSupport.Commands.View;

namespace Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu
{
	public class FwCircularMarkingMenu : Autodesk.Catalyst.Components.OverlayControls.MarkingMenu.CircularMarkingMenu
	{
		public FwCircularMarkingMenu(
			Autodesk.Catalyst.Components.Framework.Objects.Application	application,
			string														id,
			Autodesk.Catalyst.Components.OverlayControls.MarkingMenu.MarkingMenuIterator	menuItr)
			: base(application, id, menuItr)
		{
			UseLongTextForCtxMenu = true;
		}

		/// <summary>
		/// Forwards to the four-argument base overload, which takes the icon before the command id.
		/// itemType is ignored here so that subclasses can route by type. The context-menu entry is
		/// recognised by cmdId rather than text, because BuildItems replaces that entry's caption
		/// with a localized label.
		/// </summary>
		protected virtual void AddItem(	Position position, 
                                        string text, 
                                        string cmdId, 
                                        Bitmap icon,
                                        string itemType)
        {
            AddItem(position, text, icon, cmdId);

            if (cmdId == MarkingMenuNames.ContextMenuItem)
                mContextMenuPosition = position;
        }

        /// <summary>
        /// Returns true whenever this class handles the item itself, even for undo with an empty
        /// history where nothing is shown; only other items fall through to the base tooltip.
        /// </summary>
        public override bool showItemToolTip(MarkingMenuItemMgd item, int x, int y)
        {
            if (item.Value() == MarkingMenuNames.LastCommandItem)
            {
                // Each hover replaces mTooltips with a fresh set, so no state from a previous item
                // carries over.
                mTooltips = new ToolTips(MarkingMenuNames.LastCommandItem);
                mTooltips.Show();
            }
            else if (item.Value() == CommandItemValues.CommandUndo)
            {
                // With no undo history the base tooltip is still suppressed, because the method
                // returns true below.
                if (Application.TransactionManager.UndoItems.Count > 0)
                {
                    mTooltips = new ToolTips(MarkingMenuNames.UndoItem);

                    // The first tooltip of the undo set is the one whose shortcut and content are
                    // filled in from live state.
                    ToolTip toolTip = mTooltips.First() as ToolTip;

                    string undoCmdHotKeyStr = Application.HotKeyManager.GetHotkey(CommandItemValues.CommandUndo);
                    if (undoCmdHotKeyStr != string.Empty)
                    {
                        // Shortens the key name for display: for example, a hotkey string
                        // "Control+Z" becomes "Ctrl+Z".
                        toolTip.Shortcut = undoCmdHotKeyStr.Replace(Keys.Control.ToString(), "Ctrl");
                    }

                    // The peeked transaction only gates whether content is set; the text itself
                    // comes from the transaction manager's undo unit name.
                    Transaction undoItem = Application.TransactionManager.UndoItems.PeekClosest();
                    if (undoItem != null)
                    {
                        // A null unit name becomes an empty string, so the tooltip content is
                        // never null here.
                        toolTip.Content = Application.TransactionManager.GetUndoTransactingUnitName() != null ? 
                            Application.TransactionManager.GetUndoTransactingUnitName() : string.Empty;
                    }

                    mTooltips.Show();
                }
            }
            else
            {
                return base.showItemToolTip(item, x, y);
            }
            return true;
        }

		/// <summary>
		/// Compose runs before any item is added. The iterator is moved to the first "MenuItem" and
		/// advanced until it reports "MenuItems" done. Entries for which BuildItem returns null are
		/// skipped, but the iterator still advances past them.
		/// </summary>
		protected override void BuildItems(
			MarkingMenuIterator menuItr)
		{
			Compose();

			menuItr.Next("MenuItem");
			while (!menuItr.IsDone("MenuItems"))
			{
				MarkingMenuStructItemInfo itemInfo = BuildItem(menuItr);

				if (itemInfo != null)
				{
					Bitmap icon = null;
					// The caption defaults to the item's name, which also serves as the command id
					// passed to AddItem.
					string caption = itemInfo.Name;
                    //try get icon and caption from the control by command
                    if (Application.CommandManager.Commands.ContainsKey(itemInfo.Name))
                    {
                        // For a registered command, the bound ribbon control supplies both caption
                        // and icon. A control with no Image but an Icon gets that icon rendered at
                        // 16x16. A registered command with no control keeps the raw name as
                        // caption, because the special-label branches below are only reached for
                        // unregistered names.
                        Command mmCmd = Application.CommandManager.Commands[itemInfo.Name];
                        RibbonControl control = Application.ControlManager.LookUpRibbonControlByCommand(mmCmd);
                        if (control != null)
                        {
                            caption = control.Text;
                            icon = control.Image;
                            if (icon == null && control.Icon != null)
                                icon = new Bitmap(ImageCacheManager.GetImageFromIcon(control.Icon, new Size(16, 16)));
                        }
                    }
                    else if (caption == MarkingMenuNames.CancelItem)
                    {
                        caption = MarkingMenuRes.IDS_Label_Cancel;
                    }
                    else if (caption == MarkingMenuNames.LastCommandItem)
                    {
                        caption = MarkingMenuRes.IDS_Label_RepeatLast;
                    }
                    else if (caption == MarkingMenuNames.ContextMenuItem)
                    {
                        caption = MarkingMenuRes.IDS_Label_ContextMenu;
                    }
					// Passing itemInfo.Name as cmdId keeps the context-menu check in AddItem
					// working even though the caption was localized.
					AddItem(itemInfo.Position, caption, itemInfo.Name, icon, itemInfo.Type);
				}

				menuItr.Next();
			}
            // The overflow menu is tied to the presence of the context-menu entry.
            if (ContainsItem(Names.MarkingMenuNames.ContextMenuItem))
            {
                AddOverflowMenu();
            }
		}

		public override void itemChosen(MarkingMenuItemMgd item)
		{
			// Without an active document nothing happens, not even ChooseItem.
			Document doc = Application.ActiveDocument;
            if (doc != null)
            {
                // ChooseItem runs before the null check on item, and PerformPreselect runs before
                // any command executes.
                ChooseItem(item);
                if (item != null)
                {
                    PerformPreselect();

                    string itemValue = item.Value();
                    if (itemValue != null)
                    {
                        switch (itemValue)
                        {
                            case "Autodesk.InventorFusion.LastCommandItem":
                                // Repeat-last resolves the command from the active document's last
                                // command identifier. If there is none, control breaks out without
                                // executing anything.
                                string lastCommandIdentifier = Application.ActiveDocument.Interactors.LastCommandIdentifier;
                                if (lastCommandIdentifier != null)
                                {
                                    Command lastCommand = Application.CommandManager.Commands[lastCommandIdentifier];
                                    if (lastCommand != null)
                                    {
                                        lastCommand.InvocationMethod = "Marking Menu - Last Command";
                                        // A command classified as an error type is not
                                        // re-executed, but its invocation tag is still cleared
                                        // before returning.
                                        if (lastCommand is IClassifyCommand &&  
                                            (lastCommand as IClassifyCommand).GetCommandType() == CommandType.Error)
                                        { }
                                        else 
                                        lastCommand.Execute();

                                        lastCommand.InvocationMethod = String.Empty;
                                        return;
                                    }
                                }
                                break;

                            default:
                                // Commands only run while the document is not closing. A
                                // registered command id takes precedence over the constraint
                                // lookup in the next branch.
                                if (doc != null 
                                    && !doc.IsClosing 
                                    && Application.CommandManager.Commands.ContainsKey(itemValue))
                                {
                                    Command command = Application.CommandManager.Commands[itemValue];
                                    if (command != null)
                                    {
                                        command.InvocationMethod = "Marking Menu";
                                        command.Execute();

                                        command.InvocationMethod = String.Empty;
                                        return;
                                    }
                                }
                                else if (doc != null
                                    && !doc.IsClosing
                                    && SketchGeomConstraint.gRibbonBtnsDictForConstraints.ContainsKey(itemValue))
                                {
                                    Command command = Application.CommandManager.Commands["Autodesk.InventorFusion.DeleteSketchConstraintsCommand"];
                                    if (command != null)
                                    {
                                        // Here the item value is a constraint key: a value such as
                                        // "12345" is parsed to 12345 and used to find that
                                        // constraint. The constraint is then handed to the delete
                                        // command as its ExecuteContext.
                                        int hashcode = Int32.Parse(itemValue);
                                        SketchGeomConstraint constraint = SketchGeomConstraint.GetConstraintFromHashCode(hashcode);

                                        command.ExecuteContext = constraint;
                                        command.InvocationMethod = "Marking Menu";
                                        command.Execute();
                                        command.InvocationMethod = String.Empty;
                                    }
                                }
                                break;
                        }
                    }
                }
    }
        }

		/// <summary>
		/// The manager calls this just before Show. Undo mirrors the undo command's Enabled flag,
		/// and select is enabled only while the active interactor reports IsReady.
		/// </summary>
		public override void OnPreShow()
		{
			MarkingMenuItemMgd undoItem = GetItem(CommandItemValues.CommandUndo);
			if (undoItem != null)
			{
				bool isUndoEnabled = Application.CommandManager.Commands[CommandItemValues.CommandUndo].Enabled;
				undoItem.SetEnabled(isUndoEnabled);
			}

			MarkingMenuItemMgd selectItem = GetItem(CommandItemValues.CommandSelect);
			if (selectItem != null)
			{
				Autodesk.Catalyst.Components.Framework.Objects.Interactor ai = Application.ActiveDocument.Interactors.ActiveInteractor;
				selectItem.SetEnabled(ai.IsReady);
			}
		}
	}
}
